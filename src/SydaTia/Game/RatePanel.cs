/*
 * Rating prompt: opening it records the display with SocialMgr and shows a mask behind it. OK
 * opens the store rating page and closes the panel, while Cancel only closes it.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class RatePanel : AbstractPanel
    {
        #region field
        [SerializeField]
        private Button m_OKButton;

        [SerializeField]
        private Button m_CancelButton;
        #endregion

        #region override
        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(OnClickOKButton);
            m_CancelButton.onClick.AddListener(OnClickCancelButton);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // Recorded on every open, before the user picks either button.
            TSingleton<SocialMgr>.S.RecordOpenRatePanel();
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
        }

        private void OnClickOKButton()
        {
            TSingleton<SocialMgr>.S.OpenMarketRatePage();
            CloseSelfPanel();
        }

        private void OnClickCancelButton()
        {
            CloseSelfPanel();
        }
        #endregion
    }
}
