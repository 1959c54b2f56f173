// Stand-in for Qarth's AppConfig (not the real framework): settings read from Resources/AppConfig.json.
namespace Qarth
{
    public enum APP_MODE
    {
        DebugMode,
        ReleaseMode,
    }

    public class AppConfig : TSingleton<AppConfig>
    {
        public APP_MODE appMode = APP_MODE.DebugMode;
        public bool isGuideActive;
        public bool dumpToFile;

        // {"appMode": "ReleaseMode", "isGuideActive": true, "dumpToFile": false}
        public void InitAppConfig()
        {
            AppConfig data = ResMgr.S.GetAsset<AppConfig>("AppConfig");
            appMode = data.appMode;
            isGuideActive = data.isGuideActive;
            dumpToFile = data.dumpToFile;
        }
    }
}
