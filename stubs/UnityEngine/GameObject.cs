// Stand-in for Unity's GameObject (not the real engine): components, activity and Awake on activation.
// A template (a prefab loaded by Resources) is never awake and never ticked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Template;
        internal bool m_Active = true;
        private readonly RectTransform m_Transform;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            m_Template = template;
            // Every object gets a RectTransform, where Unity gives a plain Transform to an object
            // made with new GameObject.
            m_Transform = new RectTransform();
            Attach(m_Transform);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public bool activeInHierarchy
        {
            get { return m_Active && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_Active = value;
            // Only Awake can follow here; Unity would also call OnEnable or OnDisable on the
            // behaviours.
            WakeUp();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return m_Components.Find(c => type.IsInstanceOfType(c));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            WakeUp();
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (!m_Template)
            {
                Component.s_Live.Add(c);
            }
        }

        // Calls Awake on every not yet awake behaviour that is now active, here and below.
        internal void WakeUp()
        {
            if (m_Template || m_Destroyed || !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Awoken && !mb.m_Destroyed)
                {
                    mb.m_Awoken = true;
                    mb.Send("Awake");
                }
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.gameObject.WakeUp();
            }
        }

        // Turns a template-built hierarchy into live objects, registering their components in order.
        internal void GoLive()
        {
            m_Template = false;
            Component.s_Live.AddRange(m_Components);
            foreach (Transform child in m_Transform.m_Children)
            {
                child.gameObject.GoLive();
            }
        }

        internal void DestroyTree()
        {
            foreach (Component c in m_Components.ToArray())
            {
                c.Kill();
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            m_Destroyed = true;
        }
    }
}
