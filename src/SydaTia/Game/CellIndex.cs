using UnityEngine;

namespace SydaTia.Game
{
	/// <summary>
	/// Board coordinates; the float constructor rounds to the nearest cell centre.
	/// </summary>
	public struct CellIndex
	{
		public int x;
		public int y;

		public CellIndex(float x, float y)
		{
			this.x = Mathf.RoundToInt(x);
			this.y = Mathf.RoundToInt(y);
		}
	}
}
