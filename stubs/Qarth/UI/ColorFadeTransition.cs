// Stand-in for Qarth's ColorFadeTransition panel (not the real framework): no fade is drawn; given a
// TransitionHelper.OpenParam it closes the previous panel if asked, opens the next one, and closes itself.
namespace Qarth
{
    public class ColorFadeTransition : AbstractPanel
    {
        protected internal override void OnPanelOpen(params object[] args)
        {
            TransitionHelper.OpenParam param = (TransitionHelper.OpenParam)args[0];
            if (param.needClosePrePanel)
            {
                TMonoSingleton<UIMgr>.S.ClosePanel(param.prePanel);
            }
            if (param.hasNextPanel)
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(param.nextPanelUIID, param.openParam);
            }
            CloseSelfPanel();
        }
    }
}
