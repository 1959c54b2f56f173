// Stand-in for Qarth's FilePath (not the real framework): the engine's folders, ending in '/'.
using UnityEngine;

namespace Qarth
{
    public static class FilePath
    {
        public static string streamingAssetsPath
        {
            get { return Application.streamingAssetsPath.TrimEnd('/', '\\') + "/"; }
        }

        public static string persistentDataPath
        {
            get { return Application.persistentDataPath.TrimEnd('/', '\\') + "/"; }
        }
    }
}
