// Stand-in for DOTween's Tween (not the real library): timing, loops, ease and completion of one
// animation, moved by DOTween.Tick or by the sequence holding it.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal float overshoot = 1.70158f;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;
        internal bool isSequenced;
        internal bool killed;
        internal bool started;
        internal bool complete;
        internal float sequencedPosition;
        private int m_Loop;
        private float m_Time;

        internal abstract float duration { get; }

        internal float fullDuration
        {
            get { return loops < 0 ? duration : duration * loops; }
        }

        protected abstract void Startup();

        protected abstract void Render(float percent);

        internal abstract bool IsTargetGone();

        internal virtual void Rewind()
        {
            complete = false;
            m_Loop = 0;
        }

        internal void Step(float deltaTime)
        {
            m_Time += deltaTime;
            Goto(m_Time);
            if (complete)
            {
                killed = true;
            }
        }

        internal void Goto(float time)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            float d = duration;
            bool done = d <= 0 || (loops >= 0 && time >= d * loops);
            int loop = done ? m_Loop : (int)(time / d);
            if (loop > m_Loop)
            {
                Render(1f);
                Rewind();
                m_Loop = loop;
            }
            Render(Evaluate(done ? 1f : (time - loop * d) / d));
            if (done && !complete)
            {
                complete = true;
                onComplete?.Invoke();
            }
        }

        /// <summary>
        /// Only four eases are shaped here and every other Ease value runs linearly, while DOTween
        /// computes each ease in its enum.
        /// </summary>
        private float Evaluate(float t)
        {
            float s = overshoot;
            switch (ease)
            {
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                default: return t;
            }
        }
    }
}
