/*
 * Identifiers for the game's UI panels, passed to UIMgr to open them, as in
 * OpenPanel(UIID.RatePanel).
 */
namespace SydaTia.Game
{
    public enum UIID
    {
        HomePanel,
        ResumeSchedulePanel,
        GamePanel,
        PausePanel,
        LevelTipsPanel,
        FailedPanel,
        LogoPanel,
        DebugPanel,
        HelpPanel,
        WatchAdPanel,
        RatePanel,
    }
}
