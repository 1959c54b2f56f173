// Stand-in for Unity's RectTransform (not the real engine): a Transform with a size; its rect is
// that size. Every GameObject's transform is one.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Rect rect
        {
            get { return new Rect { size = sizeDelta }; }
        }
    }
}
