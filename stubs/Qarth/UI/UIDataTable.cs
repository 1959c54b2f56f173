// Stand-in for Qarth's UIDataTable, PanelData and PageData (not the real framework): each panel id's
// prefab path, relative to the PREFIX_PATH format.
using System;
using System.Collections.Generic;

namespace Qarth
{
    public static class UIDataTable
    {
        private static readonly Dictionary<int, string> s_Paths = new Dictionary<int, string>();

        // Bundles and Resources both load from the Resources folder here, so the mode changes nothing.
        public static void SetABMode(bool abMode)
        {
        }

        public static void AddPanelData<T>(T uiID, string[] resources, string path, bool singleton, int cacheCount) where T : IConvertible
        {
            s_Paths[uiID.ToInt32(null)] = path;
        }

        internal static string GetPath(int uiID)
        {
            return s_Paths[uiID];
        }
    }

    public class PanelData
    {
        public static string PREFIX_PATH = "Resources/UI/Panels/{0}";
    }

    public class PageData
    {
        public static string PREFIX_PATH = "Resources/UI/Panels/{0}";
    }
}
