/*
 * Defines startup as four execute nodes appended in a fixed order: environment setup, table
 * loading, module creation, then login. Each node reports completion through isFinish. Most nodes
 * set it at once, but LoadTableNode sets it from the table module's load flag on each OnExecute
 * call, so the sequence can wait on table loading.
 */
using UnityEngine;
using Qarth;
using System;

namespace SydaTia.Game
{
	/// <summary>
    /// 初始化模块
    /// </summary>
    public class StartProcessModule : AbstractStartProcess
    {   
        protected override void InitExechuteContainer()
        {
            Append(new InitEnvironmentNode());
            Append(new LoadTableNode());
            Append(new InitModuleNode());
			Append(new LoginNode());
		}
    }
    /// <summary>
    /// 初始化系统环境
    /// </summary>
    public class InitEnvironmentNode : ExecuteNode
    {
        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + GetType().Name);
            ResMgr.S.InitResMgr();

            AppConfig.S.InitAppConfig();
            // DateTime.Ticks is a long, and the explicit cast keeps only its low 32 bits, so the
            // seed can be negative and changes on each launch.
            RandomHelper.seed = (int)System.DateTime.Now.Ticks;

            if (AppConfig.S.dumpToFile)
            {
            }
            isFinish = true;
        }
    }

    public class InitModuleNode : ExecuteNode
    {
        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + GetType().Name);

            AdsMgr.S.InitAllAdData();

            // This node is appended after LoadTableNode. Three of the modules are also stored on
            // GameMgr.S so other code can reach them directly.
            GameMgr.S.AddCom<UIDataModule>();
            GameMgr.S.AddCom<InputModule>();
            GameMgr.S.gameplayMgr = GameMgr.S.AddCom<GameplayMgr>();
			GameMgr.S.AddCom<DatabaseModule>();
			GameMgr.S.AddCom<CommonResModule>();
			GameMgr.S.themeModule = GameMgr.S.AddCom<ThemeModule>();
			GameMgr.S.AddCom<GuideModule>();
			GameMgr.S.poltProcessModule = GameMgr.S.AddCom<PoltProcessModule>();

            isFinish = true;
        }
    }
    public class LoadTableNode : ExecuteNode
    {
        TableModule m_TableModule = null;

        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + GetType().Name);

            m_TableModule = GameMgr.S.AddCom<TableModule>();
        }
        public override void OnExecute()
        {
            // Re-evaluated on each OnExecute call, and it stays false until TableModule flags its
            // load as finished.
            isFinish = m_TableModule.isTableLoadFinish;
        }
    }

    public class LoginNode : ExecuteNode
    {
        public override void OnExecute()
        {
            Log.i("ExecuteNode:" + GetType().Name);

            isFinish = true;
        }
    }
}
