// Stand-in for DOTween's shortcut extensions (not the real library): tweens on a Transform or Image
// value, and DOKill.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => new Vector3(target.localPosition.x, 0f),
                v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z),
                new Vector3(endValue, 0f), duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => new Vector3(target.localPosition.y, 0f),
                v => target.localPosition = new Vector3(target.localPosition.x, v.x, target.localPosition.z),
                new Vector3(endValue, 0f), duration);
        }

        /// <summary>
        /// The mode argument is ignored here, unlike DOTween, where RotateMode chooses how the
        /// rotation is taken.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new Tweener(target, () => target.localRotation.eulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue, duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return new Tweener(target, () => new Vector3(target.color.a, 0f),
                v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x),
                new Vector3(endValue, 0f), duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return new Tweener(target, () => new Vector3(target.fillAmount, 0f), v => target.fillAmount = v.x,
                new Vector3(endValue, 0f), duration);
        }

        /// <summary>
        /// This kills tweens whose target is the component, its Transform or its GameObject.
        /// DOTween's DOKill kills only those whose target is the component itself.
        /// </summary>
        public static void DOKill(this Component target)
        {
            DOTween.Kill(target, target.transform, target.gameObject);
        }
    }
}
