/*
 * Plays the board's visual effects. These are a scale-up when a cell appears, a random tumbling
 * fall when a cell is removed, fading markers for valid and invalid clicks, a tip marker that is
 * moved on or off screen, and a growing line with a moving head icon between two points. Timings
 * come from the serialized GameplayAnimSetting. Line images and head icons disable themselves
 * after the line's show-plus-hold time.
 */
using Qarth;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Plugins.Options;

namespace SydaTia.Game
{
    public class GameEffectView : MonoBehaviour
    {
        [SerializeField] protected Image m_InvalidClickImage;
        [SerializeField] protected Image m_RightClickImage;
        [SerializeField] protected Image m_TipsClickImage;
        [SerializeField] protected Image[] m_EffectLine;
        [SerializeField] protected Transform[] m_HeadIcons;
        [SerializeField] GameplayAnimSetting m_AnimSetting;

        [SerializeField] private Ease m_AppearAnimEase;
        [SerializeField] private float m_AnimV0;
        [SerializeField] private float m_AnimV1;
        /// <summary>
        /// The tip marker is hidden by moving it far off screen, not by deactivating it, so its
        /// bubble animation started in Awake keeps running.
        /// </summary>
        protected Vector3 m_HideTipsPos = new Vector3(10000, 10000, 0);
        
        [System.Serializable]
        public struct GameplayAnimSetting
        {
            [SerializeField] public float dropSpeed;
            [SerializeField] public Ease dropAnimEaseType;
            [SerializeField] public float generateAnimDuration;
            [SerializeField] public Vector3 generateInitScale;
            [SerializeField] public float lineAnimShowDuration;
            [SerializeField] public float lineAnimHoldDuration;

            /// <summary>
            /// For example, a show time of 0.2 and a hold time of 0.3 give 0.5 seconds before the
            /// line parts auto-disable.
            /// </summary>
            public float lineAnimTotalDuration => lineAnimShowDuration + lineAnimHoldDuration;
        }

        /// <summary>
        /// Each line image and head icon needs an AutoDisableBehaviour. Its delay is set to the
        /// full line animation time, so each part switches off after ShowLineEffect has drawn it
        /// and it has been held.
        /// </summary>
        private void Awake()
        {
            for (int i = 0; i < m_EffectLine.Length; i++)
            {
                m_EffectLine[i].GetComponent<AutoDisableBehaviour>().delayTime = m_AnimSetting.lineAnimTotalDuration;
            }
            
            for (int i = 0; i < m_HeadIcons.Length; i++)
            {
                m_HeadIcons[i].GetComponent<AutoDisableBehaviour>().delayTime = m_AnimSetting.lineAnimTotalDuration;
            }
            GameplayGuideAnim.PlayBubbleAction(m_TipsClickImage.transform, 0.1f, 0.5f);
        }
        
        /// <summary>
        /// The cell starts at generateInitScale and tweens to full size with the custom ease and
        /// its two parameters.
        /// </summary>
        public void ShowCellAppearAnim(Transform cell)
        {
            cell.localScale = m_AnimSetting.generateInitScale;
            cell.DOScale(Vector3.one, m_AnimSetting.generateAnimDuration).SetEase(m_AppearAnimEase, m_AnimV0, m_AnimV1);
        }

        /// <summary>
        /// The cell is reparented to this view and then tweened. The movement sequence does a short
        /// 70-unit hop, then a 200-unit drop using dropAnimEaseType, then a linear fall to y =
        /// -1000. At the same time it spins and drifts sideways. The callback receives the cell
        /// once the longest of these finishes.
        /// </summary>
        public void ShowCellDisappearAnim(Transform cell, System.Action<Transform> callBack)
        {
            float animDuration = 1f;
            
            int dir = RandomHelper.Range(0, 100);
            // Values above 50 drift and spin one way; all others go the opposite way.
            if (dir > 50)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            // The drift target is taken in this view's space, where the cell moves below.
            float removeX = transform.InverseTransformPoint(cell.position).x + dir * RandomHelper.Range(90, 180);
            
            // Unity's SetParent keeps world position by default, so the cell does not jump on
            // screen. Its localPosition is now in this view's space.
            cell.SetParent(transform);
            Vector3 curPos = cell.localPosition;
            // Worked example with y = 200 and dropSpeed = 1000. totalTime is 1.2 and showTime is
            // 0.3. The final fall takes (1.2 - 0.3) × 0.65 = 0.585 seconds, so the movement lasts
            // 0.965 seconds. The 1.2-second drift is longer, so the callback fires at 1.2 seconds.
            float totalTime = (curPos.y + 1000) / m_AnimSetting.dropSpeed;
            float showTime = 300 / m_AnimSetting.dropSpeed;
            
            Sequence sMove = DOTween.Sequence();
            sMove.Append(cell.DOLocalMoveY(curPos.y + 70f, 0.08f).SetEase(Ease.OutSine));
            sMove.Append(cell.DOLocalMoveY(curPos.y - 200f, showTime).SetEase(m_AnimSetting.dropAnimEaseType));
            sMove.Append(cell.DOLocalMoveY(-1000, (totalTime - showTime) * 0.65f).SetEase(Ease.Linear));
            //搞个上升下降
            Sequence sRotate = DOTween.Sequence();
            // Spins against the drift direction by 80 to 180 degrees over one second.
            // FastBeyond360 allows the full turn.
            sRotate.Append(cell.DOLocalRotate(new Vector3(0, 0, -dir * RandomHelper.Range(80, 180)), animDuration, RotateMode.FastBeyond360));
            sRotate.Join(cell.DOLocalMoveX(removeX, totalTime));
			
            // Joining both sequences makes them run in parallel. OnComplete waits for whichever is
            // longer.
            DOTween.Sequence().Append(sMove).Join(sRotate).OnComplete(() =>
            {
                callBack?.Invoke(cell);
            });
        }
        
        /// <summary>
        /// Killing the previous tweens first lets a rapid repeat click restart the marker at full
        /// opacity. The marker stays for the hold time, then fades out over the show time.
        /// </summary>
        public void ShowInvalidClickEffect(Vector3 pos)
        {
            m_InvalidClickImage.DOKill();
            m_InvalidClickImage.transform.localPosition = pos;
            m_InvalidClickImage.color = Color.white;
            // The fade sequence targets the image, so DOKill on the image stops it too.
            DOTween.Sequence().AppendInterval(m_AnimSetting.lineAnimHoldDuration)
                .Append(m_InvalidClickImage.DOFade(0, m_AnimSetting.lineAnimShowDuration)).SetTarget(m_InvalidClickImage);
        }
        
        /// <summary>
        /// Same restart, hold and fade pattern as the invalid-click marker.
        /// </summary>
        public void ShowRightClickEffect(Vector3 pos)
        {
            m_RightClickImage.DOKill();
            m_RightClickImage.transform.localPosition = pos;
            m_RightClickImage.color = Color.white;
            DOTween.Sequence().AppendInterval(m_AnimSetting.lineAnimHoldDuration)
                .Append(m_RightClickImage.DOFade(0, m_AnimSetting.lineAnimShowDuration)).SetTarget(m_RightClickImage);
        }

        public void ShowTipsClickEffect(Vector3 pos)
        {
            m_TipsClickImage.transform.localPosition = pos;
        }
        
        public void HideTipsClickEffect()
        {
            m_TipsClickImage.transform.localPosition = m_HideTipsPos;
        }

        /// <summary>
        /// Chooses one of four line images by direction: index 0 for left, 1 for up, 2 for right
        /// and 3 for down. Horizontal movement wins over vertical. The fill percentage is the
        /// distance divided by the line's size. For example, a move from (0,0) to (150,0) with a
        /// 300-wide line uses index 2, fills to 0.5 and is placed at x = 150.
        /// </summary>
        public void ShowLineEffect(Vector3 start, Vector3 end)
        {
            Vector3 dir = end - start;
            // Truncating to int means a move of less than one unit on an axis counts as no move on
            // that axis.
            int intX = (int) dir.x;
            int intY = (int) dir.y;

            Image effectImage = null;
            Transform headIcon = null;
            float percent = 0f;
            Vector3 v3Pos = start;
            
            if (intX != 0)
            {
                if (intX > 0)
                {
                    effectImage = m_EffectLine[2];
                    headIcon = m_HeadIcons[2];
                    Vector2 lineSize = effectImage.GetComponent<RectTransform>().sizeDelta;
                    percent = dir.x / lineSize.x;
                    v3Pos.x += lineSize.x * 0.5f;
                }
                else
                {
                    effectImage = m_EffectLine[0];
                    headIcon = m_HeadIcons[0];
                    Vector2 lineSize = effectImage.GetComponent<RectTransform>().sizeDelta;
                    percent = dir.x / lineSize.x;
                    v3Pos.x -= lineSize.x * 0.5f;
                }
            }
            else if (intY != 0)
            {
                if (intY > 0)
                {
                    effectImage = m_EffectLine[1];
                    headIcon = m_HeadIcons[1];
                    Vector2 lineSize = effectImage.GetComponent<RectTransform>().sizeDelta;
                    percent = dir.y / lineSize.y;
                    v3Pos.y += lineSize.y * 0.5f;
                }
                else
                {
                    effectImage = m_EffectLine[3];
                    headIcon = m_HeadIcons[3];
                    Vector2 lineSize = effectImage.GetComponent<RectTransform>().sizeDelta;
                    percent = dir.y / lineSize.y;
                    v3Pos.y -= lineSize.y * 0.5f;
                }
            }
            // If both axes truncate to zero, nothing is shown.
            if (effectImage == null)
            {
                return;
            };
            //设置方向和点坐标
            effectImage.gameObject.SetActive(true);
            effectImage.DOKill();
            effectImage.transform.localPosition = v3Pos;
            effectImage.fillAmount = 0;
            //显示动画效果
            if (percent < 0) percent = -percent;
            effectImage.DOFillAmount(percent, m_AnimSetting.lineAnimShowDuration);

            headIcon.gameObject.SetActive(true);
            headIcon.DOKill();
            // The head icon travels from start to end in the same time the line takes to fill, so
            // it tracks the line's tip.
            headIcon.localPosition = start;
            headIcon.DOLocalMove(end, m_AnimSetting.lineAnimShowDuration);
        }
    }
}
