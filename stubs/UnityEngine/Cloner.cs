// Part of the Unity stand-in (not the real engine): what Instantiate does. Clones a hierarchy with
// its components' fields (shallow), re-pointing references inside it at the clones; UnityEvents
// (namespace UnityEngine.Events) start fresh.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            List<Component> originals = new List<Component>();
            GameObject clone = CloneTree(src, map, originals);
            foreach (Component c in originals)
            {
                for (Type t = c.GetType(); t.Namespace != "UnityEngine"; t = t.BaseType)
                {
                    // Every instance field below the UnityEngine types is copied, private
                    // unserialized ones included, while Unity's Instantiate copies only serialized
                    // fields.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(map[c], Remap(f.GetValue(c), map));
                    }
                }
            }
            clone.GoLive();
            return clone;
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> originals)
        {
            // The clone keeps the source's name, where Unity's Instantiate appends (Clone).
            GameObject dst = new GameObject(src.name, true);
            dst.m_Active = src.m_Active;
            RectTransform st = (RectTransform)src.transform;
            RectTransform dt = (RectTransform)dst.transform;
            dt.localPosition = st.localPosition;
            dt.localScale = st.localScale;
            dt.localRotation = st.localRotation;
            dt.sizeDelta = st.sizeDelta;
            map[src] = dst;
            map[st] = dt;
            foreach (Component c in src.m_Components)
            {
                if (!ReferenceEquals(c, st))
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    dst.Attach(copy);
                    map[c] = copy;
                    originals.Add(c);
                }
            }
            foreach (Transform child in st.m_Children)
            {
                Transform ct = CloneTree(child.gameObject, map, originals).transform;
                ct.m_Parent = dt;
                dt.m_Children.Add(ct);
            }
            return dst;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!(o is null))
            {
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value == null)
            {
                return null;
            }
            Type type = value.GetType();
            if (type.Namespace == "UnityEngine.Events")
            {
                // Unity keeps a serialized UnityEvent's persistent listeners in the copy; here it
                // starts empty.
                return Activator.CreateInstance(type);
            }
            Array array = value as Array;
            if (array != null && typeof(Object).IsAssignableFrom(type.GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }
    }
}
