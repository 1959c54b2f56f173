// Stand-in for Qarth's PositionTweenBehaviour (not the real framework): moves its object from startPos
// to where it stood when first started.
using DG.Tweening;
using UnityEngine;

namespace Qarth
{
    public class PositionTweenBehaviour : TweenBehaviour
    {
        [SerializeField] private Vector3 m_StartPos;
        private bool m_HasEndPos;
        private Vector3 m_EndPos;

        public Vector3 startPos
        {
            get { return m_StartPos; }
            set { m_StartPos = value; }
        }

        public override void StartAnim(float delay)
        {
            if (!m_HasEndPos)
            {
                m_EndPos = transform.localPosition;
                m_HasEndPos = true;
            }
            transform.DOKill();
            transform.localPosition = m_StartPos;
            transform.DOLocalMove(m_EndPos, m_Duration);
        }
    }
}
