/*
 * Registers ChangeLoadLevelCommand with GuideMgr on awake, and starts guide tracking on request
 * only when guides are enabled in AppConfig.
 */
using Qarth;

namespace SydaTia.Game
{
	public class GuideModule : AbstractModule
	{
		public GuideModule()
		{
		}

		public void StartGuide()
        {
			if(!AppConfig.S.isGuideActive)
            {
				return;
            }

			TMonoSingleton<GuideMgr>.S.StartGuideTrack();
        }

		protected override void OnComAwake()
		{
			TMonoSingleton<GuideMgr>.S.RegisterGuideCommand(typeof(ChangeLoadLevelCommand));
		}
	}
}
