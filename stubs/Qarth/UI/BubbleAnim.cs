// Stand-in for Qarth's BubbleAnim (not the real framework): a scale-up-and-back pulse.
using DG.Tweening;
using UnityEngine;

namespace Qarth
{
    public static class BubbleAnim
    {
        public static Sequence PlayBubbleAction2(Transform transform, float duration, float delay)
        {
            Vector3 scale = transform.localScale;
            return DOTween.Sequence().AppendInterval(delay)
                .Append(transform.DOScale(scale * 1.2f, duration * 0.5f))
                .Append(transform.DOScale(scale, duration * 0.5f));
        }
    }
}
