// Stand-in for Qarth's UIPoolStrategy (not the real framework): objects are on while allocated, off in the pool.
using UnityEngine;

namespace Qarth
{
    public class UIPoolStrategy : TSingleton<UIPoolStrategy>
    {
        public void OnAllocate(GameObject go)
        {
            go.SetActive(true);
        }

        public void OnRecycle(GameObject go)
        {
            go.SetActive(false);
        }
    }
}
