// Stand-in for Qarth's GameObjectPool (not the real framework): clones of a prefab, reused; at most
// maxCount kept waiting, the rest destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
    public class GameObjectPool
    {
        private readonly GameObject m_Prefab;
        private readonly Transform m_Root;
        private readonly int m_MaxCount;
        private readonly UIPoolStrategy m_Strategy;
        private readonly Stack<GameObject> m_Cache = new Stack<GameObject>();

        public GameObjectPool(string poolName, GameObject prefab, Transform parent, int maxCount, int initCount, UIPoolStrategy strategy)
        {
            m_Prefab = prefab;
            m_Root = new GameObject(poolName).transform;
            m_Root.SetParent(parent);
            m_MaxCount = maxCount;
            m_Strategy = strategy;
            for (int i = 0; i < initCount; i++)
            {
                Recycle(Object.Instantiate(m_Prefab, m_Root));
            }
        }

        public GameObject Allocate()
        {
            GameObject go = m_Cache.Count > 0 ? m_Cache.Pop() : Object.Instantiate(m_Prefab, m_Root);
            m_Strategy.OnAllocate(go);
            return go;
        }

        public void Recycle(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            if (m_Cache.Count >= m_MaxCount)
            {
                Object.Destroy(go);
                return;
            }
            m_Strategy.OnRecycle(go);
            go.transform.SetParent(m_Root);
            m_Cache.Push(go);
        }

        public void RemoveAllObject()
        {
            foreach (GameObject go in m_Cache)
            {
                Object.Destroy(go);
            }
            m_Cache.Clear();
        }
    }
}
