/*
 * Registers UI panels with UIDataTable in two passes. The static RegisterStaticPanel turns AB mode
 * off and registers only LogoPanel. OnComAwake turns AB mode on and registers the rest. Both
 * passes first set the shared panel and page path prefixes, so either one can run first.
 */
using Qarth;

namespace SydaTia.Game
{
    /// <summary>
    /// UI数据模块
    /// </summary>
    public class UIDataModule : AbstractModule
    {
        /// <summary>
        /// 注册不需要热更新的UI
        /// </summary>
        public static void RegisterStaticPanel()
        {
            // Runs the same prefix setup as OnComAwake, because this static entry can be called
            // without a module instance.
            InitUIPath();
            //这是只有Resources.Load能加载的UI注册方法
            UIDataTable.SetABMode(false);
            // LogoPanel is the only panel registered in the non-AB pass.
            UIDataTable.AddPanelData(UIID.LogoPanel, null, "LogoPanel/LogoPanel", true, 0);
        }

        /// <summary>
        /// Sets the prefixes and then registers, so AB mode is on for every panel added in
        /// RegisterAllPanel.
        /// </summary>
        protected override void OnComAwake()
        {
            InitUIPath();
            RegisterAllPanel();
        }

        private static void InitUIPath()
        {
            // Panels and pages share the same pattern, with {0} as the slot for each panel's own
            // path.
            PanelData.PREFIX_PATH = "Resources/UI/Panels/{0}";
            PageData.PREFIX_PATH = "Resources/UI/Panels/{0}";
        }

        /// <summary>
        /// 注册面板数据，所有的界面都必须在这里注册，否则使用供给就不会成功！！！
        /// </summary>
        private void RegisterAllPanel()
        {
            //这是从AB中加载UI的注册方法
            UIDataTable.SetABMode(true);
            
            //Common
            UIDataTable.AddPanelData(EngineUI.FloatMessagePanel, null, "Common/FloatMessagePanel", true, 1);
            UIDataTable.AddPanelData(EngineUI.MsgBoxPanel, null, "Common/MsgBoxPanel", true, 1);

            //Guide
            UIDataTable.AddPanelData(EngineUI.HighlightMaskPanel, null, "Guide/HighlightMaskPanel", true, 0);
            UIDataTable.AddPanelData(EngineUI.GuideHandPanel, null, "Guide/GuideHandPanel", true, 0);


            UIDataTable.AddPanelData(EngineUI.MaskPanel, null, "Common/MaskPanel", true, 1);
            // AdDisplayer is the only entry with false as its fourth argument. The five Common
            // panels use 1 as the last argument, and all other panels use 0.
            UIDataTable.AddPanelData(SDKUI.AdDisplayer, null, "Common/AdDisplayer", false, 1);
            UIDataTable.AddPanelData(EngineUI.ColorFadeTransition, null, "Common/ColorFadeTransition", true, 1);

            //Home
            UIDataTable.AddPanelData(UIID.HomePanel, null, "GamePanel/HomePanel", true, 0);
            //Schedule
            UIDataTable.AddPanelData(UIID.ResumeSchedulePanel, null, "GamePanel/ResumeSchedulePanel", true, 0);
            //Game
            UIDataTable.AddPanelData(UIID.GamePanel, null, "GamePanel/GamePanel", true, 0);
            UIDataTable.AddPanelData(UIID.PausePanel, null, "GamePanel/PausePanel", true, 0);
            UIDataTable.AddPanelData(UIID.LevelTipsPanel, null, "GamePanel/LevelTipsPanel", true, 0);
            UIDataTable.AddPanelData(UIID.FailedPanel, null, "GamePanel/FailedPanel", true, 0);
            UIDataTable.AddPanelData(UIID.WatchAdPanel, null, "GamePanel/WatchAdPanel", true, 0);
            //Help
            UIDataTable.AddPanelData(UIID.HelpPanel, null, "GamePanel/HelpPanel", true, 0);
            UIDataTable.AddPanelData(UIID.DebugPanel, null, "GamePanel/DebugPanel", true, 0);
            //Rate
            UIDataTable.AddPanelData(UIID.RatePanel, null, "RatePanel/RatePanel", true, 0);
        }
    }
}
