// Stand-in for DOTween's VectorOptions (not the real library): present so the namespace resolves.
namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
    }
}
