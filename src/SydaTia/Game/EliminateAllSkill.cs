/*
 * Clears the board one row per tick after a level ends. The first row waits 0.2 seconds and later
 * rows 0.05 seconds each, and every step eliminates the row's colored tiles and sends the
 * level-finish event. The skill stops after the last row.
 */
using UnityEngine;

using Qarth;

namespace SydaTia.Game
{
	public class EliminateAllSkill : AbstractSkill
	{

		private int m_IndexY;
		private float m_NextEliminateTime = 0.2f;

		protected override void OnSkillRelease()
		{
			m_IndexY = 0;
		}

		protected override void OnSkillUpdate(float deltaTime)
		{
			m_NextEliminateTime -= deltaTime;
			if (m_NextEliminateTime > 0)
			{
				return;
			}

			GameLevel gameLevel = GameMgr.S.gameplayMgr.gameLevel;
			BoardSize boardSize = gameLevel.boardSize;
			if (m_IndexY >= boardSize.y)
			{
				StopSelf();
				return;
			}

			m_NextEliminateTime = 0.05f;

			CellInfo[,] board = gameLevel.board;
			for (int i = 0; i < gameLevel.boardSize.x; i++)
			{
				if (board[i, m_IndexY].color >= 0)
				{
					gameLevel.Eliminate(board[i, m_IndexY],-1);
				}
			}

			m_IndexY++;
			gameLevel.FinishLevel();



		}
	}
}
