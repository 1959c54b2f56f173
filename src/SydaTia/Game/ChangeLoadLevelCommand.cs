/*
 * A guide command that, when started, either installs the bundled guide board as GameplayMgr's
 * guide run data or clears it, depending on its single parameter.
 */
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// 切换游戏内容（关卡、主题）
	/// </summary>
    public class ChangeLoadLevelCommand : AbstractGuideCommand
    {
        private bool m_SetGuideLevel;

        public ChangeLoadLevelCommand()
        {
        }

        /// <summary>
        /// param名称必须是指令中使用的参数名称（形参只作为数据类型的一种依据）
        /// </summary>
        /// <param name="pv"></param>
        public override void SetParam(object[] pv)
        {
            // Expects at least one parameter, given as a string that Helper.String2Bool turns into
            // the flag.
            m_SetGuideLevel = Helper.String2Bool(pv[0] as string);
        }

        protected override void OnStart()
        {
            Log.i("#### ChangeLoadLevelCommand");

            if (m_SetGuideLevel)
            {
                // Guide data outranks any saved run when the next level starts, so setting it
                // forces the tutorial board.
                GameplayMgr.S.guideRuntimeData = LoadGuideRuntimeData();
            }
            else
            {
                GameplayMgr.S.guideRuntimeData = null;
            }
        }

        private GameLevelRuntimeData LoadGuideRuntimeData()
        {
            string loadStreamPath = FilePath.streamingAssetsPath + "guide_data.bin";

            return SerializeHelper.DeserializeJson<GameLevelRuntimeData>(TSingleton<FileMgr>.S.OpenReadStream(loadStreamPath), false);
        }
    }
}
