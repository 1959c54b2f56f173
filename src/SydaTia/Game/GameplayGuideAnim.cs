/*
 * Loops a tutorial hint in which rows of dots pulse one after another while a hand image presses
 * down. Awake wraps each dot root in a DotHandle that caches its children, then waits m_StartTime
 * before OnStartTimer posts a repeating 1.5 s timer and fires the first pulse at once. Each pulse
 * drives every DotHandle and the hand through the shared static PlayBubbleAction. OnDestroy
 * cancels whichever timer id is current.
 */
using UnityEngine;
using Qarth;
using DG.Tweening;

namespace SydaTia.Game
{
    public class GameplayGuideAnim : MonoBehaviour
    {
        #region field
        [SerializeField] private Transform m_HandImage;
        [SerializeField] private Transform[] m_DotRoots;
        private DotHandle[] m_DotHandles;

        [SerializeField]
        private float m_StartTime = 0.1f;
        private int m_TimerID = -1;
        #endregion

        #region unity
        private void Awake()
        {
            m_DotHandles = new DotHandle[m_DotRoots.Length];
            for (int i = 0; i < m_DotHandles.Length; i++)
            {
                m_DotHandles[i] = new DotHandle(m_DotRoots[i]);
            }

            m_TimerID = TMonoSingleton<Timer>.S.Post2Really(OnStartTimer, m_StartTime, 1);
        }

        private void OnDestroy()
        {
            if ( MonoSingleton.isApplicationQuit )
            {
                return;
            }

            if ( m_TimerID > 0 )
            {
                TMonoSingleton<Timer>.S.Cancel(m_TimerID);
                m_TimerID = -1;
            }
        }

        private void OnStartTimer(int count)
        {
            // This replaces the one-shot timer id, so from here on OnDestroy cancels the repeating
            // timer.
            m_TimerID = TMonoSingleton<Timer>.S.Post2Really(OnTimeReach, 1.5f, -1);
            OnTimeReach(0);
        }

        private void OnTimeReach(int count)
        {
            for (int i = 0; i < m_DotHandles.Length; i++)
            {
                m_DotHandles[i].PlayAnim();
            }

            // A target scale of 0.8 makes the hand shrink to 80% and come back over 0.4 s.
            PlayBubbleAction(m_HandImage.transform, 0.2f, 0f, 1, 0.8f);
        }
        #endregion

        #region function

        /// <summary>
        /// Scales to targetScale times the current scale and back, each half taking duration.
        /// DOTween runs the sequence once for a loop of 1 and forever for -1.
        /// </summary>
        public static Sequence PlayBubbleAction(Transform transform,float duration, float delay,  int loop = -1, float targetScale = 1.4f)
        {
            var scale = transform.localScale;
            var sq = DOTween.Sequence();
            if ( delay > 0 )
            {
                sq.AppendInterval(delay);
            }
            sq.Append(transform.DOScale(scale * targetScale, duration).SetEase(Ease.Linear))
                .Append(transform.DOScale(scale, duration).SetEase(Ease.Linear))
                .SetLoops(loop)
                .SetEase(Ease.Linear);
            return sq;
        }
        #endregion

        public class DotHandle
        {
            #region field
            private Transform m_Root;
            private Transform[] m_DotImages;
            #endregion

            #region function
            public DotHandle(Transform root)
            {
                m_Root = root;
                InitUI();
            }

            private void InitUI()
            {
                int count = m_Root.childCount;
                m_DotImages = new Transform[count];
                for (int i = 0; i < count; i++)
                {
                    m_DotImages[i] = m_Root.GetChild(i);
                }
            }

            public void PlayAnim()
            {
                for ( int i = 0; i < m_DotImages.Length; i ++ )
                {
                    // Children pulse 0.18 s apart: with four dots, the last starts at 0.54 s and
                    // ends at 0.94 s, inside the 1.5 s repeat.
                    var delay = i * 0.18f;
                    GameplayGuideAnim.PlayBubbleAction(m_DotImages[i], 0.2f, delay, 1, 1.4f);
                }
            }
            #endregion
        }
    }
}
