// Stand-in for Unity's Sprite (not the real engine): a named blank placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
