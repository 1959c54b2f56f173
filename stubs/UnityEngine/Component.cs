// Stand-in for Unity's Component (not the real engine): a part attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        // Every component of a live (non-template) object, in creation order.
        internal static readonly List<Component> s_Live = new List<Component>();

        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> result = new List<T>();
            Collect(transform, result);
            return result.ToArray();
        }

        private static void Collect<T>(Transform t, List<T> result)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in t.gameObject.m_Components)
            {
                if (c is T)
                {
                    result.Add((T)(object)c);
                }
            }
            foreach (Transform child in t.m_Children)
            {
                Collect(child, result);
            }
        }

        internal virtual void Kill()
        {
            m_Destroyed = true;
            s_Live.Remove(this);
        }
    }
}
