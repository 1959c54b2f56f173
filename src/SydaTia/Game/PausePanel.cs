/*
 * Runs the pause menu. Opening it sends a pause event and opens a mask panel; closing it sends a
 * resume event. Resume and the back key simply close it. Restart shows an interstitial ad and
 * then, a frame later if the ad was shown, gives up the current challenge, starts a new one and
 * fades to the home panel.
 */
using System.Collections;
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class PausePanel : AbstractPanel
    {
        [SerializeField] private Button m_ResumeButton;
        [SerializeField] private Button m_RestartButton;
        [SerializeField] private Button m_ShareButton;

        protected override void OnUIInit()
        {
            m_ResumeButton.onClick.AddListener(OnClickCloseButton);
            m_RestartButton.onClick.AddListener(OnClickRestartButton);
            m_ShareButton.onClick.AddListener(OnClickShareButton);
        }

        protected override void OnOpen()
        {
            TSingleton<EventSystem>.S.Send(EventID.PasueGame);
        }

        protected override void OnClose()
        {
            TSingleton<EventSystem>.S.Send(EventID.ResumeGame);
        }

        protected override void OnPanelOpen(object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            UpdateUI();
        }

        /// <summary>
        /// Plays the button click sound by hand, since the back key does not go through a Button,
        /// then closes the menu.
        /// </summary>
        public override BackKeyCodeResult OnBackKeyDown()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
            OnClickCloseButton();
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        private void UpdateUI()
        {
            // Takes the level's type count and caps it at the number of sprites in the current
            // theme.
            TDLevelDiff tdLevelDiff = TDLevelDiffTable.GetLevelDiffByIndex(GameMgr.S.gameplayMgr.levelIndex);
            int currentLevelTypeCount = tdLevelDiff.typeCount;
            if (currentLevelTypeCount > GameMgr.S.themeModule.GetThemeSpriteCount())
            {
                currentLevelTypeCount = GameMgr.S.themeModule.GetThemeSpriteCount();
            }
        }

        private void OnClickShareButton()
        {
            GameplayMgr.S.ShareNewRecord2Social();
        }

        private void OnClickCloseButton()
        {
            CloseSelfPanel();
        }

        /// <summary>
        /// A negative key gives up at once. Any other key first logs a "AD_GameOverFinish"
        /// analytics event, then gives up one frame later.
        /// </summary>
        private void OnGameOverAdCloseEvent(int key, params object[] args)
        {
            if (key < 0)
            {
                StartCoroutine(DoGiveUp(true));
            }
            else
            {
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("AD_GameOverFinish");
                StartCoroutine(DoGiveUp(false));
            }
        }

        /// <summary>
        /// Unlike FailedPanel, this calls GiveUpChallenge and always goes to HomePanel. The fade
        /// transition closes this panel.
        /// </summary>
        private IEnumerator DoGiveUp(bool directly)
        {
            if (!directly)
            {
                yield return 0;
            }
            // give up challenge
            GameplayMgr.S.GiveUpChallenge();
            GameplayMgr.S.StartChallenge(true);
            TransitionHelper.OpenParam action = TransitionHelper.CreateBuilder()
                    .SetPrePanel(this)
                    .SetNeedClosePrePanel(true)
                    .SetNextPanelUIID(UIID.HomePanel)
                    .SetOpenParam(true);
            TMonoSingleton<UIMgr>.S.OpenTopPanel<EngineUI>(EngineUI.ColorFadeTransition, null,
                action);
        }
        
        /// <summary>
        /// Only isShow decides the key here. A shown ad counts as finished whether or not it gave a
        /// reward.
        /// </summary>
        private void OnClickRestartButton()
        {
            AdDisplayer.Builder()
                .SetPlacementID("Inter")
                .SetOnAdShowResultCallback((isShow, isReward, rewardID) =>
                {
                    if (isShow)
                    {
                        OnGameOverAdCloseEvent(1);
                    }
                    else
                    {
                        OnGameOverAdCloseEvent(-1);
                    }
                })
                .Show("PausePanel");
        }
    }
}
