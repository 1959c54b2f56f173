/*
 * Holds one row of the level table: an id, a name, a difficulty id, and two pass scores, normal
 * and Casual. ReadRow fills the row using a column map built from GetFieldHeadIndex. TDLevelTable
 * keys the parsed rows by id and feeds levelDiff into TDLevelDiffTable lookups.
 */
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class TDLevel
	{
		//名字
		private string m_Name;
		//Id
		private EInt m_Id = (EInt)0;
		//难度系数
		private EInt m_LevelDiff = (EInt)0;
        //通关Score
        private EInt m_ElimateScore = (EInt)0;
        //通关Score
        private EInt m_ElimateScoreCasual = (EInt)0;

		public TDLevel()
		{

		}

		public void Reset()

		{

		}

        /// <summary>
        /// Overwrites only the normal score after loading; the Casual score keeps its table value.
        /// </summary>
        public void SetElimateScore(int score)
        {
            m_ElimateScore = (EInt)score;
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
		public int levelDiff
		{
			get
			{
				return (int)m_LevelDiff;
			}
		}
        public int elimateScore
        {
            get
            {
                return (int)m_ElimateScore;
            }
        }
        public int elimateScoreCasual
        {
            get
            {
                return (int)m_ElimateScoreCasual;
            }
        }

        /// /// Read Function
        
        public void ReadRow(Qarth.DataStreamReader dataR, int[] filedIndex)
		{
			int readIdx = 0;
			// MoreFieldOnRow yields each column position on the current row until it returns -1.
			// filedIndex turns that position into the field number from GetFieldHeadIndex, so the
			// switch selects by field name rather than by position. Fields with no column keep
			// their zero or null default.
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
						m_LevelDiff = (EInt)dataR.ReadInt();
						break;
                    case ((int)3):
                        m_ElimateScore = (EInt)dataR.ReadInt();
                        break;
                    case ((int)4):
                        m_ElimateScoreCasual = (EInt)dataR.ReadInt();
                        break;
                }
			}

		}

		/// /// Field Name
		
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			// These numbers must match the switch cases in ReadRow, and the capacity of 5 equals
			// the entry count.
			Dictionary<string, int> dicField = new Dictionary<string, int>(5);
			dicField.Add("Id", 0);
			dicField.Add("Name", 1);
			dicField.Add("LevelDiff", 2);
            dicField.Add("ElimateScore", 3);
            dicField.Add("ElimateScoreCasual", 4);
            return dicField;
		}
	}
}
