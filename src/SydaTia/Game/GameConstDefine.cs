/*
 * Builds the board size from the const table on each read; missing entries give 0.
 */
namespace SydaTia.Game
{
	public static class GameConstDefine
	{
		public static BoardSize BOARD_SIZE
		{
			get
			{
				return new BoardSize(TDConstTable.QueryInt(ConstType.BOARD_SIZE_X), TDConstTable.QueryInt(ConstType.BOARD_SIZE_Y));
			}
		}
	}
}
