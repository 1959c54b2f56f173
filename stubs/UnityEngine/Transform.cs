// Stand-in for Unity's Transform (not the real engine): a hierarchy composing position and scale,
// no rotation (localRotation is only held).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Vector3 position
        {
            get { return m_Parent is null ? localPosition : m_Parent.ToWorld(localPosition); }
            set { localPosition = m_Parent is null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException, where Unity
            // throws its own UnityException.
            return m_Children[index];
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 d = world - position;
            Vector3 s = LossyScale();
            return new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            Detach();
            m_Parent = newParent;
            if (!(newParent is null))
            {
                newParent.m_Children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            gameObject.WakeUp();
        }

        internal void Detach()
        {
            if (!(m_Parent is null))
            {
                m_Parent.m_Children.Remove(this);
                m_Parent = null;
            }
        }

        private Vector3 ToWorld(Vector3 local)
        {
            Vector3 s = LossyScale();
            return position + new Vector3(local.x * s.x, local.y * s.y, local.z * s.z);
        }

        private Vector3 LossyScale()
        {
            Vector3 s = localScale;
            if (!(m_Parent is null))
            {
                Vector3 p = m_Parent.LossyScale();
                s = new Vector3(s.x * p.x, s.y * p.y, s.z * p.z);
            }
            return s;
        }

        private static float Div(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }
    }
}
