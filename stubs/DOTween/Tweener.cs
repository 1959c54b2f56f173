// Stand-in for DOTween's Tweener (not the real library): moves one value of a target from where it
// is when the tween starts to its end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private Func<Vector3> m_Getter;
        private Action<Vector3> m_Setter;
        private float m_Duration;
        private Vector3 m_From;
        private Vector3 m_To;

        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter,
            Vector3 to, float duration)
        {
            this.target = target;
            m_Getter = getter;
            m_Setter = setter;
            m_To = to;
            m_Duration = duration;
            DOTween.Add(this);
        }

        internal override float duration
        {
            get { return m_Duration; }
        }

        protected override void Startup()
        {
            m_From = m_Getter();
        }

        protected override void Render(float percent)
        {
            m_Setter(m_From + (m_To - m_From) * percent);
        }

        internal override void Rewind()
        {
            base.Rewind();
            if (started)
            {
                Render(0f);
            }
        }

        internal override bool IsTargetGone()
        {
            return target == null;
        }
    }
}
