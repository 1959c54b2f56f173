/*
 * Fills a debug panel with stats read from the current game level: the elapsed level time, the
 * right and wrong click counts, and the previous theme ID.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class DebugPanel : AbstractPanel
    {
        [SerializeField] private Text m_TimeLabel;
        [SerializeField] private Text m_ClickRightCountLabel;
        [SerializeField] private Text m_ClickWrongCountLabel;
        [SerializeField] private Text m_ThemeIDLabel;
        
        protected override void OnPanelOpen(object[] args)
        {
            GameLevel tmpGameLevel = GameMgr.S.gameplayMgr.gameLevel;

            // Elapsed time is the level's over time minus its start time, cast to long before
            // formatting.
            m_TimeLabel.text = DateFormatHelper.FormatMaxUnitDayOutTwo((long)(tmpGameLevel.levelOverTime - tmpGameLevel.levelStartTime));
            m_ClickRightCountLabel.text = string.Format("正确点击:" + tmpGameLevel.clickRightCount);
            m_ClickWrongCountLabel.text = string.Format("错误点击:" + tmpGameLevel.clickWrongCount);
            m_ThemeIDLabel.text = string.Format("主题:" + GameMgr.S.themeModule.preThemeID);
        }
    }
}
