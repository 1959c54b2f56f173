// Stand-in for Unity UI's Button (not the real engine): the host clicks it by invoking onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
