// Stand-in for DOTween's Sequence (not the real library): runs appended tweens one after another and
// joined ones together with the previous insert.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private List<Tween> m_Tweens = new List<Tween>();
        private float m_Duration;
        private float m_LastInsert;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        internal override float duration
        {
            get { return m_Duration; }
        }

        public Sequence Append(Tween t)
        {
            return Add(m_Duration, t);
        }

        public Sequence Join(Tween t)
        {
            return Add(m_LastInsert, t);
        }

        public Sequence AppendInterval(float interval)
        {
            m_LastInsert = m_Duration;
            m_Duration += interval;
            return this;
        }

        private Sequence Add(float position, Tween t)
        {
            t.isSequenced = true;
            t.sequencedPosition = position;
            m_LastInsert = position;
            m_Duration = Math.Max(m_Duration, position + t.fullDuration);
            m_Tweens.Add(t);
            return this;
        }

        protected override void Startup()
        {
        }

        protected override void Render(float percent)
        {
            float time = percent * m_Duration;
            foreach (Tween t in m_Tweens)
            {
                if (time >= t.sequencedPosition && !t.complete)
                {
                    t.Goto(time - t.sequencedPosition);
                }
            }
        }

        internal override void Rewind()
        {
            base.Rewind();
            for (int i = m_Tweens.Count - 1; i >= 0; i--)
            {
                m_Tweens[i].Rewind();
            }
        }

        internal override bool IsTargetGone()
        {
            return m_Tweens.Exists(t => t.IsTargetGone());
        }
    }
}
