/*
 * Runs a challenge as a chain of states on GameplayStateMachine, ticked from OnComLateUpdate.
 * ChallengeStart builds a fresh GameLevel and picks a theme, LevelStart loads the board, and
 * LevelPlaying ticks it until it reports Success or Failed, after which LevelFinish or LevelFailed
 * takes over. The adapter passed to StartChallenge supplies the mode-specific values, such as the
 * save file name and the high-score storage. While recording is on, losing focus writes the run to
 * that file; the next ChallengeStart reads it back, and failing or giving up deletes it.
 */
using DG.Tweening;
using Qarth;
using System.IO;
using UnityEngine;

namespace SydaTia.Game
{
    public class GameplayMgr : AbstractModule
    {
        private const string KEY_TOP_SCORE = "keytop_score_10212";
        private GameplayStateMachine m_StateMachine;
        /// <summary>
        /// Set in OnComAwake; the nested states and other code reach the manager through it.
        /// </summary>
        public static GameplayMgr S = null;
        private GameLevel m_GameLevel;

        public IGameplayAdapter adapter
        {
            get
            {
                return m_Adapter;
            }
        }

        protected GameplayStateMachine stateMachine
        {
            get
            {
                return m_StateMachine;
            }
        }

        public enum GameplayStateID
        {
            NONE,
            ChallengeStart,
            LevelStart,
            LevelPlaying,
            LevelFinish,
            LevelFailed,
        }

        /// <summary>
        /// 实现对Gameplay状态机状态的定义
        /// 
        /// 状态管理模式:(抽象基类)
        /// </summary>
        public class GameplayState : FSMState<GameplayMgr>
        {
            public GameplayState() { }

            #region 状态生命周期

            /// <summary>
            /// Filled in by GameplayStateFactory at registration and reported by
            /// GameplayStateMachine.currentGameplayStateID.
            /// </summary>
            public GameplayStateID stateID
            {
                get;
                set;
            }

            public override void Enter(GameplayMgr mgr)
            {
            }

            public override void Exit(GameplayMgr mgr)
            {

            }

            public override void Execute(GameplayMgr mgr, float dt)
            {
            }
            #endregion
        }

        public GameLevel gameLevel
        {
            get
            {
                return m_GameLevel;
            }
        }

        /// <summary>
        /// Reads 0 and ignores writes while no GameLevel exists, that is, before the first
        /// ChallengeStart.
        /// </summary>
        public int levelIndex
        {
            get
            {
                if (m_GameLevel == null)
                {
                    return 0;
                }
                return m_GameLevel.levelIndex;
            }
            set
            {
                if (m_GameLevel == null)
                {
                    return;
                }

                m_GameLevel.levelIndex = value;
            }
        }

        public int reliveCount
        {
            get
            {
                return m_ReliveCount;
            }
        }

        /// <summary>
        /// Writes pass through the adapter's HighScoreRecorder, which keeps only values above the
        /// stored best.
        /// </summary>
        public int historyTopScore
        {
            get
            {
                return m_Adapter.historyHighScore;
            }
            set
            {
                m_Adapter.historyHighScore = value;
            }
        }

        /// <summary>
        /// Stops or resumes the level's play, and is ignored while no GameLevel exists.
        /// </summary>
        public bool isPlaying
        {
            get
            {
                if (m_GameLevel == null)
                {
                    return false;
                }
                return m_GameLevel.isPlaying;
            }
            set
            {
                if (m_GameLevel == null)
                {
                    return;
                }
                m_GameLevel.isPlaying = value;
            }
        }

        protected override void OnComAwake()
        {
            S = this;
        }

        public override void OnComStart()
        {
            // Creating the state machine installs GameplayStateFactory, which registers every
            // gameplay state.
            m_StateMachine = new GameplayStateMachine(this);
            InitEventListener();
        }

        public GameLevelRuntimeData historyRuntimeData
        {
            get
            {
                return m_HistoryRuntimeData;
            }
            set
            {
                m_HistoryRuntimeData = value;
            }
        }

        public GameLevelRuntimeData guideRuntimeData
        {
            get
            {
                return m_GuideRuntimeData;
            }
            set
            {
                m_GuideRuntimeData = value;
            }
        }

        public void ShareNewRecord2Social()
        {
            string shareTitle = TSingleton<SocialMgr>.S.GetRandomLanguageConfig("ShareTitle");
            if (string.IsNullOrEmpty(shareTitle))
            {
                return;
            }

            // The configured title is used as a format string with the best score as its argument;
            // with no title configured, nothing is shared.
            string title = string.Format(shareTitle, historyTopScore);
            TSingleton<SocialMgr>.S.ShareTextWithURL(title,
                string.Empty,
                TSingleton<SocialMgr>.S.GetMarketDetailPageURL());
        }

        /// <summary>
        /// Needs a running challenge because it reads m_GameLevel.totalScore. It deletes the saved
        /// run so the next challenge starts fresh, and offers the final score as a new best.
        /// </summary>
        public void GiveUpChallenge()
        {
            GameMgr.S.gameplayMgr.StopRecordRuntimeData(true);
            historyTopScore = m_GameLevel.totalScore;
        }

        /// <summary>
        /// A null adapter, or the one already in use, changes nothing; the challenge restarts only
        /// when the adapter changed or forceNew is true. An adapter must have been supplied at
        /// least once before a challenge starts, because ChallengeStart and the save path both read
        /// it.
        /// </summary>
        public void StartChallenge(bool forceNew, IGameplayAdapter adapter = null)
        {
            bool adapterChanged = false;
            if (adapter != null && m_Adapter != adapter)
            {
                adapterChanged = true;
                m_Adapter = adapter;
            }

            if (adapterChanged || forceNew)
            {
                m_StateMachine.SetCurrentStateByID(GameplayStateID.ChallengeStart);
            }
        }

        /// <summary>
        /// Only reports the failure to analytics and changes no state.
        /// </summary>
        public void OverChallenge()
        {
            TMonoSingleton<DataAnalysisMgr>.S.LevelFailed(TDLevelTable.GenerateLevelName(levelIndex), "GameOver");
        }

        /// <summary>
        /// Re-enables recording, which OnLevelFailed turned off, and picks a new random level and
        /// theme for the same levelIndex before restarting through LevelStart. Because the last
        /// LevelStart cleared historyRuntimeData, the board is built fresh unless guide data is
        /// set.
        /// </summary>
        public void ReliveLevel()
        {
            m_ReliveCount++;
            StartRecordRuntimeData();
            GameMgr.S.themeModule.ForceRandomNextLevel();
            RandomTheme(levelIndex);
            m_StateMachine.SetCurrentStateByID(GameplayStateID.LevelStart);
        }

        public override void OnComLateUpdate(float dt)
        {
            // Drives the current state's Execute once per late update with the frame's delta.
            m_StateMachine.UpdateState(dt);
        }

        private void InitEventListener()
        {
            TSingleton<EventSystem>.S.Register(EventID.PasueGame, OnGamePause);
            TSingleton<EventSystem>.S.Register(EventID.ResumeGame, OnGameResume);
            TSingleton<EventSystem>.S.Register(EngineEventID.OnApplicationFocusChange, OnApplicationFocusChange);
        }

        #region State Operation

        /// <summary>
        /// Counts PasueGame events not yet matched by a ResumeGame.
        /// </summary>
        private int m_PauseRef;

        public class GameplayState_ChallengeStart : GameplayState
        {
            public GameplayState_ChallengeStart() { }

            public override void Enter(GameplayMgr mgr)
            {
                // Order matters here. ResetChallengeInfo must create the GameLevel before
                // StartLevel uses it, and LoadHistoryRuntimeData must run before the null test
                // below so that a saved run restores its own theme instead of a random one for
                // level 0.
                mgr.ResetChallengeInfo();
                mgr.LoadHistoryRuntimeData();

                mgr.adapter.OnChallengeStart();

                TMonoSingleton<UIMgr>.S.OpenBottomPanel(UIID.GamePanel, null, true);
                if (mgr.historyRuntimeData == null)
                {
                    mgr.RandomTheme(0);
                }
                else
                {
                    mgr.ActiveThemeByID(mgr.historyRuntimeData.themeID);
                }
                mgr.StartLevel();
            }
        }

        public class GameplayState_LevelStart : GameplayState
        {
            public GameplayState_LevelStart() { }

            private float m_Dt;

            public override void Enter(GameplayMgr mgr)
            {
                // Reset on every entry so the timer counts from the start of each level load.
                m_Dt = 0;
                TSingleton<EventSystem>.S.Send<EventID>(EventID.BeforeLoadLevel);

                if (mgr.guideRuntimeData != null)
                {
                    // 新手引导数据优先级最高
                    mgr.gameLevel.StartLevel(GameConstDefine.BOARD_SIZE, mgr.guideRuntimeData);
                }
                else if (mgr.historyRuntimeData == null)
                {
                    mgr.gameLevel.StartLevel(GameConstDefine.BOARD_SIZE);
                }
                else
                {
                    mgr.gameLevel.StartLevel(GameConstDefine.BOARD_SIZE, mgr.historyRuntimeData);
                }
                // Clearing the history here means a saved run is used only once; later levels and
                // relives build fresh boards.
                mgr.historyRuntimeData = null;
                mgr.StartRecordRuntimeData();

                // Exit sends the matching ResumeGame when this state is left for LevelPlaying just
                // below, so the pause count returns to its earlier value.
                TSingleton<EventSystem>.S.Send(EventID.PasueGame);

                mgr.stateMachine.SetCurrentStateByID(GameplayStateID.LevelPlaying);
            }

            public override void Exit(GameplayMgr mgr)
            {
                TSingleton<EventSystem>.S.Send(EventID.ResumeGame);
            }

            public override void Execute(GameplayMgr mgr, float dt)
            {
                m_Dt += dt;

                if (m_Dt > 2)
                {

                }
            }
        }

        public class GameplayState_LevelPlaying : GameplayState
        {
            public GameplayState_LevelPlaying() { }
            
            public override void Execute(GameplayMgr mgr, float dt)
            {
                // Ticks the level and leaves for LevelFinish or LevelFailed as soon as it reports
                // Success or Failed; any other level state keeps playing.
                if (mgr.gameLevel != null)
                {
                    mgr.gameLevel.LateUpdate(dt);

                    switch (mgr.gameLevel.gameLevelState)
                    {
                        case GameLevelState.Success:
                            mgr.stateMachine.SetCurrentStateByID(GameplayStateID.LevelFinish);
                            break;
                        case GameLevelState.Failed:
                            mgr.stateMachine.SetCurrentStateByID(GameplayStateID.LevelFailed);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public class GameplayState_LevelFinish : GameplayState
        {
            /// <summary>
            /// Holds the finished level's theme sprite data from ShowTipsPanel until Exit recycles
            /// it.
            /// </summary>
            private ResLoader m_ThemeLoader;
            /// <summary>
            /// Phase marker: counts up from 0.01 while waiting, is parked at 100 once the ad is
            /// requested, and becomes -1 once the ad result arrives and the tips panel is open.
            /// </summary>
            private float m_DelayTime;
            public GameplayState_LevelFinish()
            {
            }

            public override void Enter(GameplayMgr mgr)
            {
                TMonoSingleton<AudioMgr>.S.PlaySound(TDConstTable.QueryString(ConstType.SOUND_WIN));

                // Advances levelIndex, so the theme picked in ShowTipsPanel and the next
                // StartLevel belong to the following level.
                mgr.OnLevelFinish();
                m_DelayTime = 0.01f;
            }

            private void ShowTipsPanel(GameplayMgr mgr)
            {
                m_ThemeLoader = ResLoader.Allocate("ThemeHolder");
                // The current theme's sprite data name is read here, before RandomTheme below
                // switches to the next level's theme.
                m_ThemeLoader.Add2Load(ThemeModule.GetSpriteDataName(GameMgr.S.themeModule.themeID));

                mgr.RandomTheme(mgr.levelIndex);
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LevelTipsPanel, false);
            }

            public override void Exit(GameplayMgr mgr)
            {
                if (m_ThemeLoader != null)
                {
                    m_ThemeLoader.Recycle2Cache();
                    m_ThemeLoader = null;
                }
            }

            public override void Execute(GameplayMgr mgr, float dt)
            {
                // The level keeps updating so EliminateAllSkill clears the board during the wait.
                mgr.gameLevel.LateUpdate(dt);
                if (m_DelayTime >= 0)
                {
                    m_DelayTime += dt;
                    // Fires once, after just over one second of accumulated dt; for example, 0.01
                    // plus 63 frames of 0.016 gives about 1.02. Jumping to 100 keeps the ad from
                    // being requested again while its result is pending.
                    if (m_DelayTime > 1 && m_DelayTime < 100)
                    {
                        m_DelayTime = 100;
                        AdDisplayer.Builder()
                            .SetPlacementID("Inter")
                            .SetOnAdShowResultCallback((show, reward, rewardID) =>
                            {
                                ShowTipsPanel(mgr);
                                m_DelayTime = -1;
                            })
                            .Show("LevelFinish");
                    }
                }
                else if (TMonoSingleton<UIMgr>.S.FindPanel(UIID.LevelTipsPanel) == null)
                {
                    // Reached once m_DelayTime is -1 and the tips panel has been closed; this
                    // starts the next level through LevelStart.
                    mgr.StartLevel();
                }
            }
        }

        public class GameplayState_LevelFailed : GameplayState
        {
            private float m_DelayTime;
            public GameplayState_LevelFailed()
            {
            }

            public override void Enter(GameplayMgr mgr)
            {
                // Stops recording, deletes the saved run and offers the final score as a best
                // score.
                GameplayMgr.S.OnLevelFailed();
                TMonoSingleton<AudioMgr>.S.PlaySound(TDConstTable.QueryString(ConstType.SOUND_FAILED));
                m_DelayTime = 0.01f;
            }

            public override void Execute(GameplayMgr mgr, float dt)
            {
                if(m_DelayTime >=0)
                {
                    m_DelayTime += dt;
                    // After roughly 0.6 seconds the failed panel opens once. Setting -1 stops
                    // further counting, and the state then stays put until something else, such as
                    // ReliveLevel, switches it.
                    if(m_DelayTime > 0.6f)
                    {
                        m_DelayTime = -1;
                        TMonoSingleton<UIMgr>.S.OpenPanel(UIID.FailedPanel);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Reset to 0 by ResetChallengeInfo and raised by ReliveLevel.
        /// </summary>
        private int m_ReliveCount = 0;
        private IGameplayAdapter m_Adapter;
        private GameLevelRuntimeData m_HistoryRuntimeData;
        private GameLevelRuntimeData m_GuideRuntimeData;
        /// <summary>
        /// True from each LevelStart or ReliveLevel until a failure or give-up; only while it is
        /// true does losing focus save the run.
        /// </summary>
        private bool m_RecordRuntimeData;

        /// <summary>
        /// Leaves m_HistoryRuntimeData untouched when no save file exists for the current adapter.
        /// </summary>
        private void LoadHistoryRuntimeData()
        {
            string path = GetLevelDataSavaPath();
            if (File.Exists(path))
            {
                m_HistoryRuntimeData = SerializeHelper.DeserializeJson<GameLevelRuntimeData>(TSingleton<FileMgr>.S.OpenReadStream(path), false);
            }
        }

        private void DeleteHistoryRuntimeData()
        {
            FileInfo historyLevelData = new FileInfo(GetLevelDataSavaPath());

            if (historyLevelData.Exists)
            {
                historyLevelData.Delete();
            }
        }

        private string GetLevelDataSavaPath()
        {
            // The file name comes from the adapter, so each mode keeps its own save under the
            // persistent data path.
            return FilePath.persistentDataPath + m_Adapter.recordFileName;
        }

        private void ResetChallengeInfo()
        {
            // A new GameLevel for each challenge; PauseSkillFilter then refuses skills whose
            // releaser is the previous one.
            m_GameLevel = new GameLevel();
            m_ReliveCount = 0;
        }

        private void RandomTheme(int levelIndex)
        {
            GameMgr.S.themeModule.RandomTheme(levelIndex);
        }

        private void ActiveThemeByID(int themeID)
        {
            GameMgr.S.themeModule.ActiveTheme(themeID);
        }

        private void StartLevel()
        {
            TMonoSingleton<DataAnalysisMgr>.S.LevelBegin(TDLevelTable.GenerateLevelName(levelIndex));
            m_StateMachine.SetCurrentStateByID(GameplayStateID.LevelStart);
        }

        private void OnLevelFailed()
        {
            GameMgr.S.gameplayMgr.StopRecordRuntimeData(true);
            historyTopScore = m_GameLevel.totalScore;
        }

        private void OnLevelFinish()
        {
            TMonoSingleton<DataAnalysisMgr>.S.LevelComplate(TDLevelTable.GenerateLevelName(levelIndex));
            TMonoSingleton<DataAnalysisMgr>.S.CustomEventDuration(TDLevelTable.GenerateLevelName(levelIndex), m_GameLevel.levelScore);
            levelIndex++;
        }

        private void OnGamePause(int key, params object[] args)
        {
            // Each pause stops play immediately, however many pauses are outstanding.
            m_PauseRef++;

            isPlaying = false;
        }

        private void OnGameResume(int key, params object[] args)
        {
            m_PauseRef--;
            // Play resumes only when every pause has been matched; for example, two pauses
            // followed by one resume leave the count at 1 and the level still paused.
            if (m_PauseRef <= 0)
            {
                isPlaying = true;
            }
        }

        private void OnApplicationFocusChange(int key, params object[] args)
        {
            // args[0] must be a bool. Only losing focus saves the score and, while recording, the
            // run; gaining focus does nothing.
            bool focus = (bool)args[0];
            if (focus)
            {
                return;
            }

            if (m_GameLevel != null)
            {
                historyTopScore = m_GameLevel.totalScore;
                if (m_RecordRuntimeData)
                {
                    // Writes to the same path LoadHistoryRuntimeData reads, so the next
                    // ChallengeStart for this adapter resumes the run.
                    SerializeHelper.SerializeJson(GetLevelDataSavaPath(), m_GameLevel.GetSyncedRuntimeData(), false);
                }
            }
        }

        private void StopRecordRuntimeData(bool delete)
        {
            m_RecordRuntimeData = false;
            if(delete)
            {
                // Removing the saved run makes the next ChallengeStart build a fresh board.
                DeleteHistoryRuntimeData();
            }
        }

        private void StartRecordRuntimeData()
        {
            m_RecordRuntimeData = true;
        }
    }
}
