/*
 * Holds the board model and rules of one level: a grid of CellInfo, counters kept in
 * GameLevelRuntimeData, and a SkillSystem that every GameLevel shares through a static field.
 * StartLevel either builds a fresh board or restores one from saved board text, then starts the
 * generate and tips skills; LateUpdate ticks the skills and checks the end state. Eliminate and
 * Generate are the two board changes: each marks the runtime data dirty, updates counts and
 * scores, and raises an event that GameView uses to redraw the cell. The level fails when every
 * cell is filled, and succeeds when the board is at least 80% empty and no matching pair remains.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

using Qarth;


namespace SydaTia.Game
{
	public class GameLevel : ISkillReleaser
	{
		/// <summary>
		/// Static, so every GameLevel shares one skill queue; both StartLevel overloads clear it
		/// with RemoveAllSkill before releasing new skills.
		/// </summary>
		private static SkillSystem m_SkillSystem = new SkillSystem();

		private GameLevelRuntimeData m_RuntimeData;

		private BoardSize m_BoardSize;
		private CellInfo[,] m_Board;
		private GameLevelState m_GameLevelState;
		private bool m_IsPlaying = true;
		private TDLevel m_LevelData;
		private TDLevelDiff m_LevelDiffData;
		private bool m_IsResumeLevel;

		public float levelStartTime;
		public float levelOverTime;
		public int clickRightCount;
		public int clickWrongCount;
		public float emptyControlTime;


		public GameLevel()
		{
		}

		/// <summary>
		/// Writes the current board text and theme into the runtime data before returning it, so
		/// callers get a snapshot that InitBoardDataAsRuntime can read back later; returns null
		/// before any level has started.
		/// </summary>
		public GameLevelRuntimeData GetSyncedRuntimeData()
		{
			if (m_RuntimeData == null)
			{
				return null;
			}

			m_RuntimeData.boardInfo = GenerateBoardInfo();
			m_RuntimeData.themeID = GameMgr.S.themeModule.themeID;
			return m_RuntimeData;
		}
		//------------------------------------------------------------------------------
		public SkillSystem skillSystem
		{
			get { return m_SkillSystem; }
		}

		public bool isResumeLevel
		{
			get { return m_IsResumeLevel; }
		}

		public float nextGenerateTime
		{
			get { return m_RuntimeData.nextGenerateTime; }
			set { m_RuntimeData.nextGenerateTime = value; }
		}
		public float generateTimeAdjust
		{
			get { return m_RuntimeData.generateTimeAdjust; }
		}

		public int levelIndex
		{
			get
			{
				if (m_RuntimeData == null)
				{
					return 0;
				}
				return m_RuntimeData.levelIndex;
			}
			set
			{

				if (m_RuntimeData == null)
				{
					return;
				}

				m_RuntimeData.levelIndex = value;
			}
		}

		/// <summary>
		/// Pausing registers the pause filter on the skill system and resuming removes it, while
		/// LateUpdate also skips all ticking while paused.
		/// </summary>
		public bool isPlaying
		{
			get { return m_IsPlaying; }
			set
			{
				m_IsPlaying = value;
				if (m_IsPlaying)
				{
					skillSystem.UnRegisterSkillFilter(TSingleton<PauseSkillFilter>.S);
				}
				else
				{
					skillSystem.RegisterSkillFilter(TSingleton<PauseSkillFilter>.S);
				}
			}
		}
		public BoardSize boardSize	{ get { return m_BoardSize; } }
		public CellInfo[,] board	{ get { return m_Board; } }

		public GameLevelState gameLevelState	{ get { return m_GameLevelState; } }

		public TDLevel levelData	{ get { return m_LevelData; } }
		public TDLevelDiff levelDiffData	{ get { return m_LevelDiffData; } }

		public int totalScore { get { return m_RuntimeData.totalScore; } }
		public int levelScore { get { return m_RuntimeData.levelScore; } }
		public GameLevelRuntimeData runtimeData { get { return m_RuntimeData; } }

		//------------------------------------------------------------------------------
		public bool IsIndexValid(CellIndex cellIndex)
		{
			if(cellIndex.x < 0 || cellIndex.x >= m_BoardSize.x || cellIndex.y < 0 || cellIndex.y >= m_BoardSize.y)
			{
				return false;
			}
			return true;
		}

		//------------------------------------------------------------------------------
		public bool IsNewRecord()
		{
			return m_RuntimeData.totalScore > m_RuntimeData.historyTopScore;
		}
		public CellInfo GetCellInfo(int x, int y)
		{
			if(x < 0 || x >= m_BoardSize.x || y < 0 || y >= m_BoardSize.y)
			{
				return null;
			}
			return m_Board[x,y];
		}
		//------------------------------------------------------------------------------
		public void StartLevel(BoardSize size, GameLevelRuntimeData data)
		{
			// Resume path: takes the saved runtime data as is, without Reset, and rebuilds the
			// board from its boardInfo string; the level and difficulty tables are looked up by
			// the data's own levelIndex.
			m_IsResumeLevel = true;

			m_RuntimeData = data;

			levelStartTime = Time.realtimeSinceStartup;
			clickRightCount = 0;
			clickWrongCount = 0;
			m_LevelData = TDLevelTable.GetLevelByIndex(levelIndex);
			m_LevelDiffData = TDLevelDiffTable.GetLevelDiffByIndex(levelIndex);

			m_SkillSystem.RemoveAllSkill();

			m_GameLevelState = GameLevelState.Running;
			m_BoardSize = new BoardSize(size.x, size.y);

			emptyControlTime = -1;

			InitBoardDataAsRuntime();

			m_SkillSystem.ReleaseSkill(new GenerateSkill(), this);
			m_SkillSystem.ReleaseSkill(new TipsSkill(), this);

			TSingleton<EventSystem>.S.Send(EventID.OnLevelStart);
		}

		public void StartLevel(BoardSize size)
		{
			StartLevel(size.x, size.y);
		}

		/// <summary>
		/// New-game path: reuses any existing runtime data but resets it, and reads historyTopScore
		/// from the gameplay manager only when the data object is first created.
		/// </summary>
		public void StartLevel(int x, int y)
		{
			m_IsResumeLevel = false;

			if (m_RuntimeData == null)
			{
				m_RuntimeData = new GameLevelRuntimeData();
				m_RuntimeData.historyTopScore = GameMgr.S.gameplayMgr.historyTopScore;
			}

			m_RuntimeData.Reset();

			levelStartTime = Time.realtimeSinceStartup;
			clickRightCount = 0;
			clickWrongCount = 0;
			emptyControlTime = -1;
			m_LevelData = TDLevelTable.GetLevelByIndex(levelIndex);
			m_LevelDiffData = TDLevelDiffTable.GetLevelDiffByIndex(levelIndex);

			m_SkillSystem.RemoveAllSkill();

			m_GameLevelState = GameLevelState.Running;
			m_BoardSize = new BoardSize(x, y);

			//--------------------------------
			InitBoardData();

			//-----------------------------------------
			m_SkillSystem.ReleaseSkill(new GenerateSkill(), this);
			m_SkillSystem.ReleaseSkill(new TipsSkill(), this);

			TSingleton<EventSystem>.S.Send(EventID.OnLevelStart);
		}

		public void LateUpdate(float dt)
		{
			if (!m_IsPlaying)
			{
				return;
			}

			m_SkillSystem.Update(dt);

			CheckSuccess();
		}

		public void Eliminate(CellInfo info, int index)
		{
			m_RuntimeData.isDirty = true;

			emptyControlTime = -1.0f;
			m_RuntimeData.activeCellCount--;

			info.color = -1;

			// Combo scoring: index 0 and 1 earn the base score, and an index n above 1 earns n
			// times it; with a base of 10, index 3 gives 10 + 2*10 = 30. EliminateAllSkill passes
			// -1, which earns only the base.
			int score = GameplayMgr.S.adapter.GetElimateScore(m_LevelData);
			if (index > 1)
			{
				score += (index - 1) * score;
			}

			m_RuntimeData.totalScore += score;
			m_RuntimeData.levelScore += score;
			m_RuntimeData.eliminateCount++;

			// When the adapter returns a positive adjustment, the current eliminate count becomes
			// the baseline for the next one and generateTimeAdjust grows; GenerateSkill subtracts
			// that from its wait.
			float adjustTime = GameplayMgr.S.adapter.GetRightClickAdjustTime(m_RuntimeData.eliminateCount, m_RuntimeData.preAdjustGenerateCount);


			if (adjustTime > 0.0f)
			{
				m_RuntimeData.preAdjustGenerateCount = m_RuntimeData.eliminateCount;
				m_RuntimeData.generateTimeAdjust += adjustTime;
			}


			TSingleton<EventSystem>.S.Send(EventID.OnEliminate, info);
		}

		public void Generate()
		{
			m_RuntimeData.isDirty = true;
			m_RuntimeData.alreadyGenerateCount++;

			// Caps emptyControlTime just below TIPS_TIME whenever a tile appears.
			if (emptyControlTime > TipsSkill.TIPS_TIME)
			{
				emptyControlTime = 4.99f;
			}

			RandomGenerate();

		}
		public void OnWrongClick()
		{
			clickWrongCount++;
			// Penalty tiles grow with wrong clicks as clickWrongCount/2 clamped to 1..4: clicks
			// 1-3 give 1, clicks 4-5 give 2, clicks 6-7 give 3, and 8 or more give 4.
			int count = System.Math.Min(4, clickWrongCount / 2);
			count = System.Math.Max(1, count);
			for (int i = 0; i < count;i++)
			{
				Generate();
			}
			m_RuntimeData.generateTimeAdjust += GameplayMgr.S.adapter.GetWrongClickAdjustTime(clickWrongCount);
		}

		public void FinishLevel()
		{
			TSingleton<EventSystem>.S.Send(EventID.OnLevelFinish);
		}

		/// <summary>
		/// Acts only while Running; unlike CheckSuccess it does not remove the other skills before
		/// the board-clearing skill starts.
		/// </summary>
		public void ForcePassLevel()
		{
			if (m_GameLevelState != GameLevelState.Running)
			{
				return;
			}
			levelOverTime = Time.realtimeSinceStartup;
			m_GameLevelState = GameLevelState.Success;

			skillSystem.ReleaseSkill(new EliminateAllSkill(), this);
		}

		public void ForceFailedLevel()
		{
			if (m_GameLevelState != GameLevelState.Running)
			{
				return;
			}
			m_GameLevelState = GameLevelState.Failed;
			levelOverTime = Time.realtimeSinceStartup;
		}

		public void Dump()
		{
			Log.i("LeftCount:" + m_RuntimeData.activeCellCount);

			StringBuilder stringBuilder = new StringBuilder();

			for (int j = 0; j < m_BoardSize.y; j++)
			{
				for (int i = 0; i < m_BoardSize.x; i++)
				{
					stringBuilder.Append(m_Board[i, j].color);
					stringBuilder.Append(" ");
				}
				stringBuilder.AppendLine();
			}

			Log.i(stringBuilder.ToString());
		}

		/// <summary>
		/// Row-major, with a comma after every value including the last; a 2x2 board whose first
		/// row is 0,-1 and second row is 2,1 yields "0,-1,2,1,". InitBoardDataAsRuntime reads it
		/// back in the same order.
		/// </summary>
		public string GenerateBoardInfo()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int j = 0; j < m_BoardSize.y; j++)
			{
				for (int i = 0; i < m_BoardSize.x; i++)
				{
					stringBuilder.Append(m_Board[i, j].color);
					stringBuilder.Append(",");
				}
			}
			return stringBuilder.ToString();
		}
		//------------------------------------------------------------------------------
		private void InitBoardDataAsRuntime()
		{
			// 读取保存的存档信息
			bool isNewBoard = false;
			// m_Board is allocated only on the first call and reused afterwards, so it keeps the
			// size from that first call.
			if (m_Board == null)
			{
				m_Board = new CellInfo[m_BoardSize.x, m_BoardSize.y];
				isNewBoard = true;
			}
			// Expects at least totalCount values in the order GenerateBoardInfo writes them;
			// activeCellCount and colorCount are not recomputed here and come from the saved data.
			int[] data = Helper.String2IntArray(m_RuntimeData.boardInfo, ",");
			int index = 0;
			for (int j = 0; j < m_BoardSize.y; j++)
			{
				for (int i = 0; i < m_BoardSize.x; i++)
				{
					if (isNewBoard)
					{
						m_Board[i, j] = new CellInfo(i, j);
					}
					m_Board[i, j].color = data[index++];
				}
			}
		}

		/// <summary>
		/// Clears every cell, then colors the adapter's share of the cells (GetInitCountPrecent), picked
		/// without repeats. For example, 64 cells at 30% gives floor(19.2) = 19 tiles.
		/// </summary>
		private void InitBoardData()
		{
			m_RuntimeData.activeCellCount = 0;

			List<CellInfo> cacheArray = new List<CellInfo>();

			bool isNewBoard = false;
			if (m_Board == null)
			{
				m_Board = new CellInfo[m_BoardSize.x, m_BoardSize.y];
				isNewBoard = true;
			}

			for (int i = 0; i < m_BoardSize.x; i++)
			{
				for (int j = 0; j < m_BoardSize.y; j++)
				{
					if (isNewBoard)
					{
						m_Board[i, j] = new CellInfo(i, j);
					}
					m_Board[i, j].color = -1;
					cacheArray.Add(m_Board[i,j]);
				}
			}

			m_RuntimeData.colorCount = m_LevelDiffData.typeCount;

			int initCount = Mathf.FloorToInt(m_BoardSize.totalCount * (GameplayMgr.S.adapter.GetInitCountPrecent(m_LevelDiffData) / 100.0f));

			int generateCount = 0;
			while (generateCount < initCount)
			{
				// 随机取出一个坐标
				int i = RandomHelper.Range(0, cacheArray.Count);
				CellInfo info = cacheArray[i];
				info.color = RandomColor();
				cacheArray.RemoveAt(i);

				generateCount++;
				m_RuntimeData.activeCellCount++;
			}
		}

		private void CheckSuccess()
		{
			if (m_GameLevelState != GameLevelState.Running)
			{
				return;
			}

			// Fails when no empty cell remains. Otherwise the success check runs only once at
			// least 80% of cells are empty, e.g. 52 of 64 (52 >= 51.2, while 51 returns), and only
			// after a board change since the last check.
			int emptyCount = m_BoardSize.totalCount - m_RuntimeData.activeCellCount;

			if (emptyCount == 0)
			{
				levelOverTime = Time.realtimeSinceStartup;
				m_GameLevelState = GameLevelState.Failed;
				return;
			}

			if (emptyCount < m_BoardSize.totalCount * 0.8)
			{
				return;
			}

			// 截止目前还没有发生消除
			if (!m_RuntimeData.isDirty)
			{
				return;
			}
			// Clearing the flag means PairChecker runs once per board change rather than every
			// frame.
			m_RuntimeData.isDirty = false;

			// 还有能消除的对
			if (PairChecker.CheckerPair(this))
			{
				return;
			}
			// 下面是判定完成
			OnLevelFinish();
			// OnLevelFinish has just removed all skills, so the board-clearing skill released here
			// is the only one running.
			skillSystem.ReleaseSkill(new EliminateAllSkill(), this);
		}

		private void OnLevelFinish()
		{
			levelOverTime = Time.realtimeSinceStartup;
			m_GameLevelState = GameLevelState.Success;

			m_SkillSystem.RemoveAllSkill();
		}

		private void RandomGenerate()
		{
			// Picks the n-th empty cell, counting column by column, with n drawn over the empty
			// cells; e.g. with 3 empty cells and n = 1, the second empty cell met is filled. Does
			// nothing when the board is full.
			int emptyCount = m_BoardSize.totalCount - m_RuntimeData.activeCellCount;
			if (emptyCount <= 0)
			{
				return;
			}

			m_RuntimeData.isDirty = true;

			// 随机一个空格子
			int index = RandomHelper.Range(0, emptyCount);

			for (int i = 0; i < m_BoardSize.x; i++)
			{
				for (int j = 0; j < m_BoardSize.y; j++)
				{
					if (m_Board[i, j].color < 0)
					{
						if (index == 0)
						{
							m_Board[i, j].color = RandomColor();
							m_RuntimeData.activeCellCount++;

							TSingleton<EventSystem>.S.Send(EventID.OnGenerate, m_Board[i, j]);

							return;
						}
						else
						{
							index--;
						}
					}
				}
			}
		}


		private void ReSortBoardData()
		{

		}

		/// <summary>
		/// colorCount is set from the level difficulty only in InitBoardData; a resumed level uses
		/// the value stored in its saved data.
		/// </summary>
		private int RandomColor()
		{
			return RandomHelper.Range(0, m_RuntimeData.colorCount);
		}

		public void OnSkillRelease(ISkill skill)
		{
			
		}

		public void OnSkillRemove(ISkill skill)
		{
			
		}
	}
}
