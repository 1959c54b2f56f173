// Stand-in for Qarth's EngineUI and SDKUI panel ids (not the real framework): far from the game's UIID values.
namespace Qarth
{
    public enum EngineUI
    {
        MaskPanel = 100000,
        ColorFadeTransition,
        FloatMessagePanel,
        MsgBoxPanel,
        HighlightMaskPanel,
        GuideHandPanel,
    }

    public enum SDKUI
    {
        AdDisplayer = 200000,
    }
}
