// Stand-in for Qarth's ResMgr (not the real framework): assets by file name under the program's
// Resources/ folder; a .json file is read as the asked type, any other name is a blank texture.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Qarth
{
    public class ResMgr : TSingleton<ResMgr>
    {
        private Dictionary<string, string> m_Paths;
        private Dictionary<string, object> m_Assets = new Dictionary<string, object>();
        private Dictionary<string, int> m_Refs = new Dictionary<string, int>();

        public void InitResMgr()
        {
            m_Paths = new Dictionary<string, string>();
            string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                m_Paths.TryAdd(Path.GetFileNameWithoutExtension(file), file);
            }
        }

        public T GetAsset<T>(string name) where T : class
        {
            object asset = LoadAsset(name);
            byte[] json = asset as byte[];
            if (json != null)
            {
                asset = SerializeHelper.DeserializeJson<T>(json);
                m_Assets[name] = asset;
            }
            return asset as T;
        }

        internal object Load(string name)
        {
            int count;
            m_Refs.TryGetValue(name, out count);
            m_Refs[name] = count + 1;
            return LoadAsset(name);
        }

        internal void Unload(string name)
        {
            int count;
            if (m_Refs.TryGetValue(name, out count) && count <= 1)
            {
                m_Refs.Remove(name);
                m_Assets.Remove(name);
            }
            else if (count > 1)
            {
                m_Refs[name] = count - 1;
            }
        }

        private object LoadAsset(string name)
        {
            object asset;
            if (m_Assets.TryGetValue(name, out asset))
            {
                return asset;
            }
            if (m_Paths == null)
            {
                InitResMgr();
            }
            string path;
            if (m_Paths.TryGetValue(name, out path) && path.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
            {
                asset = File.ReadAllBytes(path);
            }
            else
            {
                Texture2D texture = new Texture2D();
                texture.name = name;
                asset = texture;
            }
            m_Assets[name] = asset;
            return asset;
        }
    }
}
