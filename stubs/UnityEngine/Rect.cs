// Stand-in for Unity's Rect (not the real engine): only its size.
namespace UnityEngine
{
    public struct Rect
    {
        public Vector2 size;
    }
}
