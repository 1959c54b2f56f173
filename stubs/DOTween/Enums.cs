// Stand-in for DOTween's Ease, RotateMode and TweenCallback (not the real library).
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad,
        InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
    }

    public enum RotateMode
    {
        Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd,
    }
}
