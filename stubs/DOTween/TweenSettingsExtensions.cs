// Stand-in for DOTween's TweenSettingsExtensions (not the real library): chained settings keep the
// tween's own type.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>
        /// Period is ignored here, while DOTween uses amplitude and period for Elastic eases, not
        /// only as the Back overshoot.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            t.ease = ease;
            t.overshoot = amplitude;
            return t;
        }

        public static T SetTarget<T>(this T t, UnityEngine.Object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
