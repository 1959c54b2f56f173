// Stand-in for DOTween's manager (not the real library): keeps the playing tweens and moves them once
// a frame; a tween made during a Tick starts on the next one.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static List<Tween> s_Tweens = new List<Tween>();
        private static List<Tween> s_NewTweens = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Add(Tween t)
        {
            s_NewTweens.Add(t);
        }

        /// <summary>
        /// Returns nothing, unlike DOTween's Kill, which returns how many tweens it killed and can
        /// complete them first; this one only flags matches for Tick to drop.
        /// </summary>
        internal static void Kill(params object[] targets)
        {
            foreach (List<Tween> list in new[] { s_Tweens, s_NewTweens })
            {
                foreach (Tween t in list)
                {
                    if (!t.killed && !t.isSequenced && Array.IndexOf(targets, t.target) >= 0)
                    {
                        t.killed = true;
                    }
                }
            }
        }

        internal static void Tick(float deltaTime)
        {
            s_Tweens.AddRange(s_NewTweens);
            s_NewTweens.Clear();
            for (int i = 0; i < s_Tweens.Count; i++)
            {
                Tween t = s_Tweens[i];
                if (t.killed || t.isSequenced)
                {
                    continue;
                }
                if (t.IsTargetGone())
                {
                    t.killed = true;
                    continue;
                }
                t.Step(deltaTime);
            }
            s_Tweens.RemoveAll(t => t.killed || t.isSequenced);
        }
    }
}
