/*
 * Decides whether any tap could still eliminate something. It collects every colored cell in
 * row-major order and, for each pair of equal color, looks for an empty cell with clear straight
 * lines to both. A pair in the same column or row needs at least one cell between them, and all of
 * those cells must be empty; any other pair is tried through its two corner cells. The first hit
 * returns true with a candidate tap cell in outResult, and GameLevel treats no hit as the board
 * being cleared.
 */
using System.Collections.Generic;
using UnityEngine;

using Qarth;

namespace SydaTia.Game
{
	public class PairChecker
	{
		/// <summary>
		/// Receives the candidate cell from the last CheckerPair call.
		/// </summary>
		public static CellIndex tempIndex;
		/// <summary>
		/// 来判定玩家何时通过
		/// </summary>
		public static bool CheckerPair(GameLevel gameLevel)
		{
			List<CellInfo> cacheCellInfo = ListPool<CellInfo>.Allocate();

			bool result = Checker(gameLevel, cacheCellInfo,out tempIndex);

			ListPool<CellInfo>.Recycle(cacheCellInfo);

			return result;
		}

		public static bool Checker(GameLevel gameLevel, List<CellInfo> totalCellInfo,out CellIndex outResult)
		{
			outResult = new CellIndex();


			BoardSize boardSize = gameLevel.boardSize;
			CellInfo[,] cells = gameLevel.board;


			for (int j = 0; j < boardSize.y; j++)
			{
				for (int i = 0; i < boardSize.x; i++)
				{
					if (cells[i, j].color >= 0)
					{
						totalCellInfo.Add(cells[i,j]);
					}
				}
			}
			// Iterates the pairs from the end of the list, so second is always earlier in
			// row-major order: its y is at most first's, and on the same row its x is smaller. The
			// scan directions below rely on this.
			for (int cellI = totalCellInfo.Count - 1; cellI >= 0; cellI--)
			{
				CellInfo first = totalCellInfo[cellI];
				for (int cellJ = cellI - 1; cellJ >= 0; cellJ--)
				{
					CellInfo second = totalCellInfo[cellJ];
					/// 相同的颜色
					if (first.color == second.color)
					{
						CellIndex firstIndex = first.index;
						CellIndex secondIndex = second.index;
						bool hasCell = false;
						bool nice = true;
						if (firstIndex.x == secondIndex.x)
						{
							hasCell = false;
							nice = true;

							for (int diffY = secondIndex.y + 1; diffY < firstIndex.y; diffY++)
							{
								hasCell = true;
								if (cells[secondIndex.x, diffY].color >= 0)
								{
									nice = false;
									break;
								}
							}

							if (hasCell && nice)
							{

								outResult.x = secondIndex.x;
								// Midpoint of the gap, rounded down; e.g. rows 2 and 6 give row 4,
								// which is empty because the loop checked every row between them.
								outResult.y = (int)((secondIndex.y + firstIndex.y)*0.5f);

								return true;
							}


						}
						else if (firstIndex.y == secondIndex.y)
						{
							hasCell = false;
							nice = true;


							for (int diffX = secondIndex.x + 1; diffX < firstIndex.x; diffX++)
							{
								hasCell = true;
								if (cells[diffX, secondIndex.y].color >= 0)
								{

									nice = false;
									break;
								}
							}

							if (hasCell && nice)
							{
								outResult.x = (int)((secondIndex.x + firstIndex.x)*0.5f);
								outResult.y = secondIndex.y;
								return true;
							}


						} else
						{
							// Diagonal pair: first tries the corner (first.x, second.y), then the
							// corner (second.x, first.y). Each corner must be empty and have a
							// clear line along a row to one tile and down a column to the other.
							nice = true;
							if (firstIndex.x >= secondIndex.x)
							{

								for (int diffX = secondIndex.x + 1; diffX <= firstIndex.x; diffX++)
								{
									if (cells[diffX, secondIndex.y].color >= 0)
									{
										nice = false;
										break;
									}
								}
							} else
							{
								for (int diffX = secondIndex.x - 1; diffX >= firstIndex.x; diffX--)
								{
									if (cells[diffX, secondIndex.y].color >= 0)
									{
										nice = false;
										break;
									}
								}
							}

							if (nice)
							{
								for (int diffY = secondIndex.y; diffY < firstIndex.y; diffY++)
								{
									if (cells[firstIndex.x, diffY].color >= 0)
									{
										nice = false;
										break;
									}
								}
							}


							if (nice)
							{
								outResult.x = firstIndex.x;
								outResult.y = secondIndex.y;
								return true;
							}

							nice = true;
							for (int diffY = secondIndex.y+1; diffY <= firstIndex.y; diffY++)
							{
								if (cells[secondIndex.x, diffY].color >= 0)
								{
									nice = false;
									break;
								}
							}


							if (nice)
							{
								if (firstIndex.x >= secondIndex.x)
								{
									for (int diffX = secondIndex.x; diffX < firstIndex.x; diffX++)
									{
										if (cells[diffX, firstIndex.y].color >= 0)
										{
											nice = false;
											break;
										}
									}
								} else
								{
									for (int diffX = secondIndex.x; diffX > firstIndex.x; diffX--)
									{
										if (cells[diffX, firstIndex.y].color >= 0)
										{
											nice = false;
											break;
										}
									}
								}
							}

							if (nice)
							{
								outResult.x = secondIndex.x;
								outResult.y = firstIndex.y;
								return true;
							}

						}

					}
				}
			}

			return false;
		}


	}
}
