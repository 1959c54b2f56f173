// Stand-in for Qarth's TSingleton (not the real framework): one instance of T, made on first use.
using System;

namespace Qarth
{
    public class TSingleton<T> where T : class
    {
        private static T s_Instance;

        public static T S
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return s_Instance;
            }
        }
    }
}
