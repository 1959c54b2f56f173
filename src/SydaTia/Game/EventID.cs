/*
 * Event identifiers sent through the shared EventSystem. Panels send PasueGame and ResumeGame when
 * they open and close, and HomePanel listens for the help panel events.
 */
namespace SydaTia.Game
{
    public enum EventID
    {
        OnMedalPanelOpen,
        OnMedalPanelClose,
        OnEliminate,
        OnGenerate,
        OnLanguageTableSwitchFinish,
        OnLevelStart,
        OnLevelFinish,
        OnWatchADPanelClose,
        OnHelpPanelClose,
        OnHelpPanelOpen,
        PasueGame,
        ResumeGame,
        ForcePassLevel,
        BeforeLoadLevel,
        ShowTipChecker,
        HideTipChecker,
    }
}
