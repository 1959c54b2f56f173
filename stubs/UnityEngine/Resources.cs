// Stand-in for Unity's Resources (not the real engine): loads the JSON prefabs under
// <program folder>/Resources/ as templates that are never awake.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object
        {
            GameObject prefab;
            if (!s_Prefabs.TryGetValue(path, out prefab))
            {
                prefab = PrefabLoader.Load(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"));
                s_Prefabs[path] = prefab;
            }
            return prefab as T;
        }
    }
}
