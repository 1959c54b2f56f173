// Stand-in for Unity's Texture/Texture2D (not the real engine): a blank placeholder.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
