/*
 * Plays a repeating scale "bubble" wave across a row of character transforms. Awake picks the
 * transforms, runs one wave right away, and posts a timer whose callback starts each later wave.
 * Each wave plays every bubble once (loop 1), and OnDestroy cancels the timer unless the
 * application is quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using Qarth;
using DG.Tweening;

namespace SydaTia.Game
{
    public class CharacterAnimRoot : MonoBehaviour
    {
        #region field
        [SerializeField]
        private Transform[] m_Characters;
        private int m_TimerID = 0;

        [SerializeField]
        private float m_TimeOffset = 0.3f;
        [SerializeField]
        private float m_Duration = 0.35f;
        [SerializeField]
        private float m_ScaleSize = 1.2f;
        #endregion

        #region unity
        private void Awake()
        {
            // With nothing assigned in the inspector, GetComponentsInChildren also returns this
            // object's own transform, so the root bubbles too.
            if (m_Characters == null || m_Characters.Length == 0)
            {
                m_Characters = GetComponentsInChildren<Transform>();
            }

            PlayAnim();

            // The wave interval is m_Duration × count × 2, e.g. 0.35 × 5 × 2 = 3.5 s for five
            // characters.
            m_TimerID = TMonoSingleton<Timer>.S.Post2Really(OnTimeReach, m_Duration * m_Characters.Length * 2, -1);
        }

        private void OnDestroy()
        {
            if (MonoSingleton.isApplicationQuit)
            {
                return;
            }

            if (m_TimerID > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_TimerID);
                m_TimerID = -1;
            }
        }

        private void PlayAnim()
        {
            // Delay grows with distance from a slightly randomized center: with five characters,
            // center 2 and a 0.3 s offset, the delays are 0.6, 0.3, 0, 0.3 and 0.6 s.
            int center = m_Characters.Length / 2 + RandomHelper.Range(-1, 2);
            for (int index = 0; index < m_Characters.Length; index ++ )
            {
                float delay = Mathf.Abs(index - center) * m_TimeOffset;
                PlayBubbleAction(m_Characters[index], m_Duration, delay, 1);
            }
        }

        public Sequence PlayBubbleAction(Transform transform, float duration, float delay, int loop = -1)
        {
            // The base scale is read now, and the sequence grows to m_ScaleSize times it and then
            // returns to it.
            var scale = transform.localScale;
            var sq = DOTween.Sequence();
            if (delay > 0)
            {
                sq.AppendInterval(delay);
            }
            sq.Append(transform.DOScale(scale * m_ScaleSize, duration).SetEase(Ease.Linear))
                .Append(transform.DOScale(scale, duration).SetEase(Ease.Linear))
                .SetLoops(loop)
                .SetEase(Ease.Linear);
            return sq;
        }

        private void OnTimeReach(int count)
        {
            PlayAnim();
        }
        #endregion
    }
}
