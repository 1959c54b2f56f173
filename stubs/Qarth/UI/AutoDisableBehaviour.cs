// Stand-in for Qarth's AutoDisableBehaviour (not the real framework): turns its object off delayTime
// after it was turned on (a gap in its Updates means it was off).
using UnityEngine;

namespace Qarth
{
    public class AutoDisableBehaviour : MonoBehaviour
    {
        [SerializeField] private float m_DelayTime = 1f;
        private float m_LeftTime;
        private int m_LastFrame = -2;

        public float delayTime
        {
            set { m_DelayTime = value; }
        }

        private void Update()
        {
            if (Time.frameCount != m_LastFrame + 1)
            {
                m_LeftTime = m_DelayTime;
            }
            m_LastFrame = Time.frameCount;
            m_LeftTime -= Time.deltaTime;
            if (m_LeftTime <= 0)
            {
                m_LastFrame = -2;
                gameObject.SetActive(false);
            }
        }
    }
}
