using UnityEngine;

namespace SydaTia.Game
{
	/// <summary>
	/// One board square; color -1 is empty. Filling it records the frame in generateFrame.
	/// </summary>
	public class CellInfo
	{
		private CellIndex m_Index;
		private int m_Color = -1;
		private int m_GenerateFrame;

		public CellInfo(int x, int y)
		{
			m_Index = new CellIndex(x, y);
		}

		public CellIndex index { get { return m_Index; } }
		public int generateFrame { get { return m_GenerateFrame; } }

		public int color
		{
			get { return m_Color; }
			set
			{
				m_Color = value;
				if (value >= 0)
				{
					m_GenerateFrame = Time.frameCount;
				}
			}
		}
	}
}
