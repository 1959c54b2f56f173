// Stand-in for DOTween's Ease, RotateMode and TweenCallback (not the real library).
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear, OutSine, InQuad, OutQuad, OutBack,
    }

    public enum RotateMode
    {
        FastBeyond360,
    }
}
