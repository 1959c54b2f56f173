// Stand-in for Qarth's ListPool (not the real framework): reuses cleared lists.
using System.Collections.Generic;

namespace Qarth
{
    public static class ListPool<T>
    {
        private static Stack<List<T>> s_Cache = new Stack<List<T>>();

        public static List<T> Allocate()
        {
            return s_Cache.Count > 0 ? s_Cache.Pop() : new List<T>();
        }

        public static void Recycle(List<T> list)
        {
            list.Clear();
            s_Cache.Push(list);
        }
    }
}
