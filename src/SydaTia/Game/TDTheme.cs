/*
 * Holds one theme row: an id, a name and an available count. ThemeModule's linear mode skips any
 * theme whose count is below the level difficulty's typeCount. Its list order also decides which
 * theme each early level gets.
 */
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class TDTheme
	{
		//Id
		private EInt m_Id = (EInt)0;
		//名字
		private string m_Name;
		//可用的数量
		private EInt m_Count = (EInt)0;

		public TDTheme()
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
		public string name
		{
			get
			{
				return m_Name;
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
			// Field numbers 0 to 2 come from GetFieldHeadIndex through filedIndex, and missing
			// columns leave their defaults.
			while ((readIdx = dataR.MoreFieldOnRow()) != -1)
			{
				switch(filedIndex[readIdx])
				{
					case ((int)0):
						m_Id = (EInt)dataR.ReadInt();
						break;
					case ((int)1):
						m_Name = dataR.ReadString();
						break;
					case ((int)2):
						m_Count = (EInt)dataR.ReadInt();
						break;
				}
			}

		}

		/// /// Field Name
		
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			Dictionary<string, int> dicField = new Dictionary<string, int>(3);
			dicField.Add("Id", 0);
			dicField.Add("Name", 1);
			dicField.Add("Count", 2);
			return dicField;
		}
	}
}
