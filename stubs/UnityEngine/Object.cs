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
            // Only a GameObject works here: a component fails the cast, whereas Unity removes just
            // that component. Removal is also immediate, while Unity waits until the frame ends.
            GameObject go = (GameObject)obj;
            if (!go.m_Destroyed)
            {
                go.transform.Detach();
                go.DestroyTree();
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
