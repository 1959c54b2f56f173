/*
 * Resolves one tap on the board. The click skill maps the mouse position to a cell and, if that
 * cell is empty, finds the nearest colored tile in each of the four directions. It eliminates
 * every found tile whose color matches at least one other found tile, then reports a right or
 * wrong click. OnSkillRelease runs the click and plays the matching sound. m_NeedPlaySound mutes
 * it when the releaser is not a GameView or the tap lands off the board.
 */
using UnityEngine;

using Qarth;

namespace SydaTia.Game
{
	public class ClickSkill : AbstractSkill
	{

		/// <summary>
		/// ProcessClick sets this to false only on its two early exits (no GameView releaser,
		/// off-board tap), so a tap on an occupied cell still plays the wrong-click sound but skips
		/// the wrong-click penalty.
		/// </summary>
		private bool m_NeedPlaySound;

		private bool ProcessClick()
		{
			m_NeedPlaySound = true;
			GameView gameView = skillReleaser as GameView;

			if (gameView == null)
			{
				StopSelf();
				m_NeedPlaySound = false;
				return false;
			}

			GameLevel gameLevel = gameView.gameLevel;
			CellIndex index = gameView.ScreenPos2Index(Input.mousePosition);
			if (!gameLevel.IsIndexValid(index))
			{
				StopSelf();
				m_NeedPlaySound = false;
				return false;
			}

			if (gameLevel.GetCellInfo(index.x, index.y).color >= 0)
			{
				StopSelf();
				return false;
			}

			BoardSize boardSize = gameLevel.boardSize;

			// Left, Right, Down, Up.
			CellInfo[] cells = new CellInfo[4];
			int x = index.x - 1;
			// Tiles generated within the last 10 frames are ignored, so a tile that has just
			// appeared cannot be matched in the same tap; e.g. at frame 100 only tiles with
			// generateFrame below 90 count.
			int frameBuffer = Time.frameCount - 10;
			for (; x >= 0; x--)
			{
				CellInfo cell = gameLevel.GetCellInfo(x, index.y);
				if (cell.generateFrame < frameBuffer && cell != null && cell.color >= 0)
				{
					cells[0] = cell;
					break;
				}
			}

			x = index.x + 1;
			for (; x < boardSize.x; x++)
			{
				CellInfo cell = gameLevel.GetCellInfo(x, index.y);
				if (cell.generateFrame < frameBuffer && cell != null && cell.color >= 0)
				{
					cells[1] = cell;
					break;
				}
			}

			int y = index.y + 1;
			for (; y < boardSize.y; y++)
			{
				CellInfo cell = gameLevel.GetCellInfo(index.x, y);
				if (cell.generateFrame < frameBuffer && cell != null && cell.color >= 0)
				{
					cells[2] = cell;
					break;
				}
			}

			y = index.y - 1;
			for (; y >= 0; y--)
			{
				CellInfo cell = gameLevel.GetCellInfo(index.x, y);
				if (cell.generateFrame < frameBuffer && cell != null && cell.color >= 0)
				{
					cells[3] = cell;
					break;
				}
			}

			// Try elimate.
			int[] eliminateStatus = new int[4];
			// Pairwise compare that gives each found tile a count of the other found tiles sharing
			// its color. With Left=red, Right=red, Down=blue and Up=null the statuses are 1,1,0,0,
			// so two tiles are eliminated.
			for (int i = 0; i < cells.Length; i++)
			{
				if (cells[i] == null)
				{
					continue;
				}

				for (int j = i + 1; j < cells.Length; j++)
				{
					if (cells[j] == null)
					{
						continue;
					}

					if (cells[i].color == cells[j].color)
					{
						eliminateStatus[i]++;
						eliminateStatus[j]++;
					}
				}
			}

			int eliminateCount = 0;
			for (int i = 0; i < eliminateStatus.Length; i++)
			{
				if (eliminateStatus[i] > 0)
				{
					// eliminateCount is passed as the combo index, so the first eliminated tile
					// gets 0, the next 1, and so on; GameLevel.Eliminate adds bonus score only
					// from index 2.
					gameLevel.Eliminate(cells[i],eliminateCount);

					gameView.ShowLineEffect(index, cells[i].index);

					eliminateCount++;
				}
			}

			StopSelf();
			if (eliminateCount == 0)
			{
				gameView.ShowInvalidClickEffect(index);
				gameLevel.OnWrongClick();
				return false;
			}


			gameView.ShowRightClickEffect(index);
			gameLevel.clickRightCount++;
			return true;
		}

		protected override void OnSkillRelease()
		{
			if (ProcessClick())
			{
				if (m_NeedPlaySound)
				{
					TMonoSingleton<AudioMgr>.S.PlaySound(TDConstTable.QueryString(ConstType.SOUND_CLICK_RIGHT), false);
				}
			}
			else
			{
				if (m_NeedPlaySound)
				{
					TMonoSingleton<AudioMgr>.S.PlaySound(TDConstTable.QueryString(ConstType.SOUND_CLICK_WRONG), false);
				}

			}
		}
	}
}
