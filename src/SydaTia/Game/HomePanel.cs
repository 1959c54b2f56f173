/*
 * Main menu that starts casual or challenge play, opens the leaderboard, the store rating page and
 * help, and pauses the game while shown. Each mode button logs an analytics event, starts
 * GameplayMgr with that mode's adapter, opens LevelTipsPanel as a level start and closes the menu.
 * Help opens over the menu through a colour-fade transition that keeps the menu open. The help
 * panel's open and close events move the logo between two set positions.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class HomePanel : AbstractPanel
    {
        #region field
        [SerializeField]
        private Button m_CasualButton;
        [SerializeField]
        private Button m_ChallengeButton;
        [SerializeField]
        private Button m_RankButton;
        [SerializeField]
        private Button m_HelpButton;
        [SerializeField]
        private Button m_LikeButton;

        [SerializeField]
        private Button[] m_SecurtButton;

        [SerializeField]
        private Transform m_Logo;
        [SerializeField]
        private Vector3 m_LogoPos1;
        [SerializeField]
        private Vector3 m_LogoPos2;
        #endregion

        #region Unity
        protected override void OnUIInit()
        {
            m_CasualButton.onClick.AddListener(OnCasualButton);
            m_ChallengeButton.onClick.AddListener(OnChallengeButton);
            m_LikeButton.onClick.AddListener(OnClickLikeButton);
            m_RankButton.onClick.AddListener(OnClickRankButton);
            m_HelpButton.onClick.AddListener(OnClickHelpButton);

            for (int i = 0; i < m_SecurtButton.Length; i++ )
            {
                // A fresh local on each pass gives each lambda its own value (1, 2, ...); the C#
                // for-loop variable is shared, so capturing i would give every button the final
                // count.
                int index = i + 1;
                m_SecurtButton[i].onClick.AddListener(() =>
                 {
                     OnClickSecurtButton(index);
                 });
            }
        }

        protected override void OnOpen()
        {
            TSingleton<EventSystem>.S.Send(EventID.PasueGame);

            // Registered on each open. HelpPanel sends these two events from its own OnOpen and
            // OnClose.
            this.RegisterEvent(EventID.OnHelpPanelClose, OnHelpPanelClose);
            this.RegisterEvent(EventID.OnHelpPanelOpen, OnHelpPanelOpen);
        }

        protected override void OnClose()
        {
            TSingleton<EventSystem>.S.Send(EventID.ResumeGame);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);

            if (args != null && args.Length > 0 )
            {
                // args[0] must be a bool, because any other type throws on this cast. Only a true
                // value can bring up the rate panel, and only when SocialMgr asks for it.
                bool first = (bool)args[0];
                if (first && TSingleton<SocialMgr>.S.NeedShowRatePanel())
                {
                    TMonoSingleton<UIMgr>.S.OpenPanel(UIID.RatePanel);
                }
            }
        }

        private const string s_securt = "122112";
        private string m_ClickSecurt = string.Empty;
        private int m_SecurtIndex = 0;
        private void OnClickSecurtButton(int index)
        {
        }
        #endregion

        #region function
        private void OnCasualButton()
        {
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("ChooseGameModel", "Casual");
            GameplayMgr.S.StartChallenge(false, TSingleton<CasualModeAdapter>.S);
            // The true argument reaches LevelTipsPanel as isBeginLevel.
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LevelTipsPanel, true);
            CloseSelfPanel();
        }

        private void OnChallengeButton()
        {
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("ChooseGameModel", "Challenge");
            GameplayMgr.S.StartChallenge(false, TSingleton<ChallengeModeAdapter>.S);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LevelTipsPanel, true);
            CloseSelfPanel();
        }

        private void OnClickRankButton()
        {
            TSingleton<SocialMgr>.S.ShowLeaderboardUI();
        }

        private void OnClickHelpButton()
        {
            TransitionHelper.OpenParam transition = TransitionHelper.CreateBuilder()
                .SetPrePanel(this)
                .SetNeedClosePrePanel(false)
                .SetNextPanelUIID(UIID.HelpPanel);
            TMonoSingleton<UIMgr>.S.OpenTopPanel<EngineUI>(EngineUI.ColorFadeTransition, null, transition);
        }

        private void OnClickLikeButton()
        {
            TSingleton<SocialMgr>.S.OpenMarketRatePage();
        }
        #endregion

        #region Input
        public override BackKeyCodeResult OnBackKeyDown()
        {
            // Takes no action on the back key and returns BLOCK.
            return BackKeyCodeResult.BLOCK;
        }
        #endregion

        #region event handle

        private void OnHelpPanelClose(int key, params object[] args)
        {
            // The logo returns to m_LogoPos1 when help closes; m_LogoPos2 is used while help is
            // open.
            m_Logo.localPosition = m_LogoPos1;
        }

        private void OnHelpPanelOpen(int key, params object[] args)
        {
            m_Logo.localPosition = m_LogoPos2;
        }
        #endregion
    }
}
