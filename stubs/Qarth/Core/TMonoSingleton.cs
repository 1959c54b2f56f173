// Stand-in for Qarth's MonoSingleton/TMonoSingleton (not the real framework): a GameObject holding T,
// made on first use.
using UnityEngine;

namespace Qarth
{
    public class MonoSingleton : MonoBehaviour
    {
        public static bool isApplicationQuit;

        protected virtual void OnApplicationQuit()
        {
            isApplicationQuit = true;
        }
    }

    public class TMonoSingleton<T> : MonoSingleton where T : MonoBehaviour
    {
        private static T s_Instance;

        public static T S
        {
            get
            {
                if (s_Instance == null)
                {
                    // Made inactive first so that Awake, run on activation, already finds S set.
                    GameObject go = new GameObject(typeof(T).Name);
                    go.SetActive(false);
                    s_Instance = go.AddComponent<T>();
                    go.SetActive(true);
                }
                return s_Instance;
            }
        }
    }
}
