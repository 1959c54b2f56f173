// Stand-in for Qarth's EventSystem (not the real framework): handlers by int key (enum keys converted).
using System;
using System.Collections.Generic;

namespace Qarth
{
    public delegate void OnEvent(int key, params object[] param);

    public class EventSystem
    {
        private Dictionary<int, List<OnEvent>> m_Handlers = new Dictionary<int, List<OnEvent>>();

        public bool Register<T>(T key, OnEvent fun) where T : IConvertible
        {
            int id = key.ToInt32(null);
            List<OnEvent> list;
            if (!m_Handlers.TryGetValue(id, out list))
            {
                list = new List<OnEvent>();
                m_Handlers.Add(id, list);
            }
            if (list.Contains(fun))
            {
                return false;
            }
            list.Add(fun);
            return true;
        }

        public void UnRegister<T>(T key, OnEvent fun) where T : IConvertible
        {
            List<OnEvent> list;
            if (m_Handlers.TryGetValue(key.ToInt32(null), out list))
            {
                list.Remove(fun);
            }
        }

        // Handlers registered during the send wait for the next one; ones removed during it are skipped.
        public void Send<T>(T key, params object[] param) where T : IConvertible
        {
            int id = key.ToInt32(null);
            List<OnEvent> list;
            if (m_Handlers.TryGetValue(id, out list))
            {
                foreach (OnEvent fun in list.ToArray())
                {
                    if (list.Contains(fun))
                    {
                        fun(id, param);
                    }
                }
            }
        }
    }
}
