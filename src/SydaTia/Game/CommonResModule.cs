/*
 * On module awake, registers a shared resource group and the common sound effects with ResHolder,
 * then loads them all synchronously in one pass.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	public class CommonResModule : AbstractModule
	{
		public CommonResModule()
		{
		}

		protected override void OnComAwake()
		{
			TSingleton<ResHolder>.S.AddRes("TCCEB");

			HolderCommondAudio();

			// Runs after every AddRes call above, so all registered resources are loaded before
			// the module finishes waking.
			TSingleton<ResHolder>.S.loader.LoadSync();

		}

		/// <summary>
		/// 公共音效通过ResHolder动态加载
		/// </summary>
		private void HolderCommondAudio()
		{
			TSingleton<ResHolder>.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_DEFAULT_BUTTON));
			SoundButton.defaultClickSound = TDConstTable.QueryString(ConstType.SOUND_DEFAULT_BUTTON);

			TSingleton<ResHolder>.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_CLICK_RIGHT));
			TSingleton<ResHolder>.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_CLICK_WRONG));
			TSingleton<ResHolder>.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_WIN));
			TSingleton<ResHolder>.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_FAILED));
		}
	}
}
