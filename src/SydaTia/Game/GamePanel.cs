/*
 * Shows the in-game heads-up display: the level number, the best score and the current score, with
 * a pause button. The full display refreshes on open and at each level start. Only the score
 * refreshes after each elimination.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class GamePanel : AbstractPanel
    {
        [SerializeField] private Button m_PauseButton;
        [SerializeField] private Text m_LevelIndex;
        [SerializeField] private Text m_HighScore;
        [SerializeField] private Text m_Score;

        protected override void OnUIInit()
        {
            m_PauseButton.onClick.AddListener(OnClickPauseButton);
        }

        protected override void OnPanelOpen(object[] args)
        {
            UpdateUI();
        }

        /// <summary>
        /// These handlers are registered when the panel opens. Between them they keep the display
        /// in step with level starts and eliminations.
        /// </summary>
        protected override void OnOpen()
        {
            this.RegisterEvent(EventID.OnLevelStart, OnLevelStart);
            this.RegisterEvent(EventID.OnEliminate, OnEliminate);
        }

        private void OnLevelStart(int key, params object[] args)
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            // Level index is zero-based, so index 0 shows as "level:1".
            m_LevelIndex.text = $"level:{GameMgr.S.gameplayMgr.levelIndex + 1}";
            m_HighScore.text = GameMgr.S.gameplayMgr.historyTopScore.ToString();
            m_Score.text = GameMgr.S.gameplayMgr.gameLevel.totalScore.ToString();
        }
        
        private void OnEliminate(int key, params object[] args)
        {
            m_Score.text = GameMgr.S.gameplayMgr.gameLevel.totalScore.ToString();
        }

        /// <summary>
        /// Opens PausePanel through a color-fade transition. This panel stays open underneath
        /// because its close flag is false.
        /// </summary>
        private void OnClickPauseButton()
        {
            TransitionHelper.OpenParam action = 
                TransitionHelper.CreateBuilder()
                    .SetPrePanel(this)
                    .SetNeedClosePrePanel(false)
                    .SetNextPanelUIID(UIID.PausePanel);

            TMonoSingleton<UIMgr>.S.OpenTopPanel<EngineUI>(EngineUI.ColorFadeTransition, null, action);
        }
        
        public override BackKeyCodeResult OnBackKeyDown()
        {
            OnClickPauseButton();
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
    }
}
