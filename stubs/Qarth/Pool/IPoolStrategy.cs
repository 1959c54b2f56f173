// Stand-in for Qarth's pool strategy (not the real framework): what happens to an object leaving and
// entering a pool.
using UnityEngine;

namespace Qarth
{
    public interface IPoolStrategy
    {
        void OnAllocate(GameObject go);

        void OnRecycle(GameObject go);
    }
}
