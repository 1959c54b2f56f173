using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	/// <summary>
	/// The tile view on the cell prefab, drawn by a CellRenderer.
	/// </summary>
	public class Cell : MonoBehaviour
	{
		private Image m_Image;

		public Image image
		{
			get
			{
				if (m_Image == null)
				{
					m_Image = GetComponent<Image>();
				}
				return m_Image;
			}
		}

		public void Render(CellRenderer renderer, CellInfo info)
		{
			renderer.Render(this, info);
		}
	}
}
