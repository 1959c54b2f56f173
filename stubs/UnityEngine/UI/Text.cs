// Stand-in for Unity UI's Text (not the real engine): holds a string, draws nothing.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField] protected string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }
}
