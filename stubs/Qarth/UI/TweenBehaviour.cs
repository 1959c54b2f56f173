// Stand-in for Qarth's TweenBehaviour (not the real framework): an animation a panel starts.
using UnityEngine;

namespace Qarth
{
    public abstract class TweenBehaviour : MonoBehaviour
    {
        [SerializeField] protected float m_Duration = 0.3f;

        public abstract void StartAnim(float delay);
    }
}
