// Stand-in for Unity UI's RawImage (not the real engine): holds a texture, draws nothing.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        [SerializeField] private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }
    }
}
