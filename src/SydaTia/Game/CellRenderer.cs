/*
 * Sets the cell's sprite to the theme module's sprite for its color.
 */
namespace SydaTia.Game
{
	public class CellRenderer
	{
		public void Render(Cell cell, CellInfo info)
		{
			cell.image.sprite = GameMgr.S.themeModule.GetSprite(info.color);
		}
	}
}
