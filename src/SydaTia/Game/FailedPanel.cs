/*
 * Runs the game-over screen. Opening pauses the game, opens a mask panel, and opens a debug panel
 * when the app is not in release mode. On the first failure, if a rewarded ad is ready, it hides
 * the sub buttons and opens WatchAdPanel; the close event from that panel brings the buttons back.
 * Home and Replay both store a target panel and show an interstitial ad. Once the ad finishes, the
 * current challenge ends, a new one starts, and the stored target panel is opened.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SydaTia.Game
{
    public class FailedPanel : AbstractPanel
    {
        public const string AD_GameOver = "game_over";
        public const string AD_TryAgain = "try_again";

        [SerializeField] private Button m_HomeButton;
        [SerializeField] private Button m_ReplayButton;
        [SerializeField] private Button m_RankButton;
        [SerializeField] private Button m_LikeButton;
        [SerializeField] private Button m_ShareButton;
        [SerializeField] private Text m_ScoreLabel;
        [SerializeField] private Text m_TopScoreLabel;
        [SerializeField] private Text m_NewRecordScoreLabel;
        [SerializeField] private GameObject m_NormalModeRoot;
        [SerializeField] private GameObject m_NewRecordModeRoot;
        [SerializeField] private GameObject m_SubButtonRoot;

        /// <summary>
        /// Set by the Home or Replay click before the ad is shown, and read by DoGiveUp once the ad
        /// result comes in.
        /// </summary>
        private UIID m_NextPanelID;

        protected override void OnUIInit()
        {
            m_HomeButton.onClick.AddListener(OnClickHomeButton);
            m_ReplayButton.onClick.AddListener(OnClickReplayButton);
            m_RankButton.onClick.AddListener(OnClickRankButton);
            m_LikeButton.onClick.AddListener(OnClickLikeButton);
            m_ShareButton.onClick.AddListener(OnClickShareButton);
        }

        /// <summary>
        /// The back key acts like Home and stops the key from reaching other handlers.
        /// </summary>
        public override BackKeyCodeResult OnBackKeyDown()
        {
            OnClickHomeButton();
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        /// <summary>
        /// The pause sent here is matched by the resume in OnClose. The registration lets
        /// WatchAdPanel's close event restore the sub buttons.
        /// </summary>
        protected override void OnOpen()
        {
            TSingleton<EventSystem>.S.Send(EventID.PasueGame);
            this.RegisterEvent(EventID.OnWatchADPanelClose, OnWatchADPanelClose);
        }

        protected override void OnClose()
        {
            TSingleton<EventSystem>.S.Send(EventID.ResumeGame);
            
        }

        protected override void OnPanelOpen(object[] args)
        {
            // The mask and debug panels are opened as dependents of this panel.
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            if (AppConfig.S.appMode != APP_MODE.ReleaseMode)
            {
                OpenDependPanel<UIID>(UIID.DebugPanel);
            }
            ShowWatchADPanel();

            UpdateUI();
        }

        /// <summary>
        /// Only offered when no relive has been used yet and the "Reward0" ad is ready. While the
        /// offer is open, the sub buttons are hidden so they can't be pressed underneath it.
        /// </summary>
        private void ShowWatchADPanel()
        {
            // 第一次 failed 情况下需要播放看广告解锁
            if (IsFirstFailed() && TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
            {
                m_SubButtonRoot.SetActive(false);
                OpenDependPanel<UIID>(UIID.WatchAdPanel);
            }
        }

        private void UpdateUI()
        {
            GameLevel tmpGameLevel = GameMgr.S.gameplayMgr.gameLevel;

            // The same total score goes into both the normal label and the new-record label. Only
            // one of the two roots is shown, depending on IsNewRecord.
            m_ScoreLabel.text = tmpGameLevel.totalScore.ToString();
            m_TopScoreLabel.text = string.Format("BEST:{0}", GameMgr.S.gameplayMgr.historyTopScore);
            m_NewRecordScoreLabel.text = tmpGameLevel.totalScore.ToString();

            if (tmpGameLevel.IsNewRecord())
            {
                m_NewRecordModeRoot.SetActive(true);
                m_NormalModeRoot.SetActive(false);
            }
            else
            {
                m_NewRecordModeRoot.SetActive(false);
                m_NormalModeRoot.SetActive(true);
            }
        }

        private bool IsFirstFailed()
        {
            // A relive count of zero means the player has not yet revived in this run.
            return GameMgr.S.gameplayMgr.reliveCount == 0;
        }

        private void OnClickHomeButton()
        {
            m_NextPanelID = UIID.HomePanel;
            Replay();
        }

        private void OnClickReplayButton()
        {
            m_NextPanelID = UIID.LevelTipsPanel;
            Replay();
        }

        /// <summary>
        /// Both Home and Replay go through this interstitial. The callback fires whether or not the
        /// ad was shown, so navigation always goes on.
        /// </summary>
        private void Replay()
        {
            AdDisplayer.Builder()
                .SetPlacementID("Inter")
                .SetOnAdShowResultCallback(OnRewardVideoADFinish)
                .Show("Replay");
        }

        private void OnWatchADPanelClose(int key, params object[] args)
        {
            // Shows the sub buttons again after ShowWatchADPanel hid them.
            m_SubButtonRoot.SetActive(true);
        }

        private void OnClickShareButton()
        {
            GameplayMgr.S.ShareNewRecord2Social();
        }

        private void OnClickRankButton()
        {
            TSingleton<SocialMgr>.S.ShowLeaderboardUI();
        }

        private void OnClickLikeButton()
        {
            TSingleton<SocialMgr>.S.OpenMarketRatePage();
        }

        /// <summary>
        /// Maps the ad result to a key: 1 only when the ad was both shown and rewarded, otherwise
        /// -1.
        /// </summary>
        private void OnRewardVideoADFinish(bool isShow, bool isReward, string rewardID)
        {
            if (isShow && isReward)
            {
                OnGameOverAdCloseEvent(1);
            }
            else
            {
                OnGameOverAdCloseEvent(-1);
            }
        }

        /// <summary>
        /// A negative key runs DoGiveUp at once; any other key waits one frame first.
        /// </summary>
        private void OnGameOverAdCloseEvent(int key, params object[] args)
        {
            if (key < 0)
            {
                StartCoroutine(DoGiveUp(true));
            }
            else
            {
                StartCoroutine(DoGiveUp(false));
            }
        }

        /// <summary>
        /// Ends the current challenge and starts a new one before navigating. Home uses a
        /// color-fade transition that closes this panel. Any other target, for example
        /// LevelTipsPanel from Replay, is opened directly, and then this panel closes itself.
        /// </summary>
        private IEnumerator DoGiveUp(bool directly)
        {
            if (!directly)
            {
                yield return 0;
            }
            // give up challenge
            GameplayMgr.S.OverChallenge();
            GameplayMgr.S.StartChallenge(true);
            if (m_NextPanelID == UIID.HomePanel)
            {
                TransitionHelper.OpenParam action = 
                    TransitionHelper.CreateBuilder()
                        .SetPrePanel(this)
                        .SetNeedClosePrePanel(true)
                        .SetNextPanelUIID(m_NextPanelID)
                        .SetOpenParam(true);
                TMonoSingleton<UIMgr>.S.OpenTopPanel<EngineUI>(EngineUI.ColorFadeTransition, null, action);
            }
            else
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(m_NextPanelID, true);
                CloseSelfPanel();
            }
        }
    }
}
