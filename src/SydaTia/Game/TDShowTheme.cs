/*
 * Holds one row of the show_theme table, an id and a count. ReadRow fills it through the column
 * map from GetFieldHeadIndex, and TDShowThemeTable stores the rows by id.
 */
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class TDShowTheme
	{
		//Id
		private EInt m_Id = (EInt)0;
		//主场景展示Theme数量
		private EInt m_Count = (EInt)0;

		public TDShowTheme()
		{

		}

		public void Reset()

		{

		}

		/// /// Get / Set Function
		
		public int id
		{
			get
			{
				return (int)m_Id;
			}
		}
		public int count
		{
			get
			{
				return (int)m_Count;
			}
		}

		/// /// Read Function
		
		public void ReadRow(Qarth.DataStreamReader dataR, int[] filedIndex)
		{
			int readIdx = 0;
			// Each column position maps to 0 or 1 through filedIndex, and a column that is absent
			// leaves its field at zero.
			while ((readIdx = dataR.MoreFieldOnRow()) != -1)
			{
				switch(filedIndex[readIdx])
				{
					case ((int)0):
						m_Id = (EInt)dataR.ReadInt();
						break;
					case ((int)1):
						m_Count = (EInt)dataR.ReadInt();
						break;
				}
			}

		}

		/// /// Field Name
		
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			Dictionary<string, int> dicField = new Dictionary<string, int>(2);
			dicField.Add("Id", 0);
			dicField.Add("Count", 1);
			return dicField;
		}
	}
}
