/*
 * Board width and height in cells; 9 by 9 gives totalCount 81.
 */
namespace SydaTia.Game
{
	public struct BoardSize
	{
		public int x;
		public int y;

		public BoardSize(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public int totalCount { get { return x * y; } }
	}
}
