// Stand-in for Qarth's GameObjectPoolMgr (not the real framework): makes pools whose objects live under it.
using UnityEngine;

namespace Qarth
{
    public class GameObjectPoolMgr : TMonoSingleton<GameObjectPoolMgr>
    {
        public GameObjectPool CreatePool(string poolName, GameObject prefab, int maxCount, int initCount, UIPoolStrategy strategy)
        {
            return new GameObjectPool(poolName, prefab, transform, maxCount, initCount, strategy);
        }
    }
}
