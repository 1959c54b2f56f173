/*
 * Help screen that pauses the game while open and announces its opening and closing through
 * EventSystem, which HomePanel uses to move its logo. The OK button and the back key both close it
 * through a colour-fade transition.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class HelpPanel : AbstractPanel
    {
        #region field
        [SerializeField]
        protected Button m_OKButton;

        [SerializeField]
        protected GameObject m_LogoRoot;
        #endregion

        #region override
        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(OnClickCloseButton);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            OnClickCloseButton();
            // The back key is handled here by closing the panel, and the result blocks further
            // handling.
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        private void OnClickCloseButton()
        {
            // NeedClosePrePanel(true) makes the transition close this help panel, and no next
            // panel is given.
            TransitionHelper.OpenParam transition = TransitionHelper.CreateBuilder()
                .SetPrePanel(this)
                .SetNeedClosePrePanel(true);
            TMonoSingleton<UIMgr>.S.OpenTopPanel<EngineUI>(EngineUI.ColorFadeTransition, null, transition);
        }

        protected override void OnOpen()
        {
            TSingleton<EventSystem>.S.Send(EventID.OnHelpPanelOpen);//通知homepanel潜入
            TSingleton<EventSystem>.S.Send(EventID.PasueGame);
        }

        protected override void OnClose()
        {
            TSingleton<EventSystem>.S.Send(EventID.OnHelpPanelClose);
            TSingleton<EventSystem>.S.Send(EventID.ResumeGame);
        }
        #endregion
    }
}
