// Stand-in for Qarth's ResLoader (not the real framework): loads names through ResMgr and releases
// them when recycled.
using System.Collections.Generic;

namespace Qarth
{
    public class ResLoader
    {
        private static Stack<ResLoader> s_Cache = new Stack<ResLoader>();

        private List<string> m_WaitList = new List<string>();
        private List<string> m_LoadedList = new List<string>();

        public static ResLoader Allocate(string name)
        {
            return s_Cache.Count > 0 ? s_Cache.Pop() : new ResLoader();
        }

        public void Add2Load(string name)
        {
            m_WaitList.Add(name);
        }

        public void LoadSync()
        {
            foreach (string name in m_WaitList.ToArray())
            {
                LoadSync(name);
            }
            m_WaitList.Clear();
        }

        public object LoadSync(string name)
        {
            m_LoadedList.Add(name);
            return ResMgr.S.Load(name);
        }

        public void Recycle2Cache()
        {
            foreach (string name in m_LoadedList)
            {
                ResMgr.S.Unload(name);
            }
            m_LoadedList.Clear();
            m_WaitList.Clear();
            s_Cache.Push(this);
        }
    }
}
