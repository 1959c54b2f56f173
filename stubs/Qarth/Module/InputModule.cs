// Stand-in for Qarth's InputModule (not the real framework): the back key goes to the UI.
using UnityEngine;

namespace Qarth
{
    public class InputModule : AbstractModule
    {
        protected internal override void OnComUpdate(float dt)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                TMonoSingleton<UIMgr>.S.OnBackKeyDown();
            }
        }
    }
}
