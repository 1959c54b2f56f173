using System;
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// The root of the game: shows the logo, runs the start process, then opens the home panel.
	/// </summary>
	public class GameMgr : AbstractModuleMgr
	{
		public static GameMgr S;

		public GameplayMgr gameplayMgr;
		public ThemeModule themeModule;
		public PoltProcessModule poltProcessModule;

		#region Unity
		protected override void Awake()
		{
			base.Awake();
			S = this;
			UIDataModule.RegisterStaticPanel();
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LogoPanel, new Action(OnLogoFinish));
		}
		#endregion

		#region function
		private void OnLogoFinish()
		{
			StartProcessModule process = AddCom<StartProcessModule>();
			process.SetFinishListener(OnStartProcessFinish);
		}

		private void OnStartProcessFinish()
		{
			TMonoSingleton<UIMgr>.S.ClosePanel(UIID.LogoPanel);
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.HomePanel, true);
			GetCom<GuideModule>().StartGuide();
		}
		#endregion
	}
}
