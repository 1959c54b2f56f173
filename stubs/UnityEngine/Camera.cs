// Stand-in for Unity's Camera (not the real engine): the UI camera, one world unit a pixel with
// the world origin at the screen's centre.
namespace UnityEngine
{
    public class Camera : Component
    {
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            return new Vector3(screen.x - Screen.width / 2f, screen.y - Screen.height / 2f, screen.z);
        }
    }
}
