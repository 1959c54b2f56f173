// Stand-in for Unity's Object (not the real engine): names, Instantiate, Destroy, FindObjectsOfType.
// As in Unity, a destroyed object compares equal to null.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;

        public virtual string name { get; set; }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = Cloner.Clone(src, map);
            clone.transform.SetParent(parent, false);
            clone.WakeUp();
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            if (obj is null || obj.m_Destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.Detach();
                go.DestroyTree();
            }
            else if (obj is Component)
            {
                Component c = (Component)obj;
                c.gameObject.m_Components.Remove(c);
                c.Kill();
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> result = new List<T>();
            foreach (Component c in Component.s_Live)
            {
                if (c is T && c.gameObject.activeInHierarchy)
                {
                    result.Add((T)c);
                }
            }
            return result.ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.m_Destroyed;
            bool bNull = b is null || b.m_Destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
