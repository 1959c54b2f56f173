// Stand-in for Qarth's UIRoot (not the real framework): the object at world origin holding the UI camera.
using UnityEngine;

namespace Qarth
{
    public class UIRoot : MonoBehaviour
    {
        public Camera uiCamera { get; internal set; }
    }
}
