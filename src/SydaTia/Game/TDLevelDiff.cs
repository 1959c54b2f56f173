/*
 * Holds one row of the level difficulty table: an id, a type count, and paired normal and Casual
 * values for the initial count ratio and for the minimum and maximum generate times. ReadRow fills
 * the fields through the column map derived from GetFieldHeadIndex. TDLevelDiffTable stores the
 * rows, and ThemeModule compares typeCount against each theme's count to decide which themes a
 * level can use.
 */
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class TDLevelDiff
	{
		//Id
		private EInt m_Id = (EInt)0;
		//type数量
		private EInt m_TypeCount = (EInt)0;
		//初始化数量比例
		private EFloat m_InitCountPrecent = (EFloat)0;
		//刷新最小时间
		private EFloat m_MinGenerateTime = (EFloat)0;
		//刷新最大时间
		private EFloat m_MaxGenerateTime = (EFloat)0;
		//初始化数量比例Casual
		private EFloat m_InitCountPrecentCasual = (EFloat)0;
		//刷新最小时间casual
		private EFloat m_MinGenerateTimeCasual = (EFloat)0;
		//刷新最大时间casual
		private EFloat m_MaxGenerateTimeCasual = (EFloat)0;

		public TDLevelDiff()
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
		public int typeCount
		{
			get
			{
				return (int)m_TypeCount;
			}
		}
		public float initCountPrecent
		{
			get
			{
				return (float)m_InitCountPrecent;
			}
		}
		public float minGenerateTime
		{
			get
			{
				return (float)m_MinGenerateTime;
			}
		}
		public float maxGenerateTime
		{
			get
			{
				return (float)m_MaxGenerateTime;
			}
		}
		public float initCountPrecentCasual
		{
			get
			{
				return (float)m_InitCountPrecentCasual;
			}
		}
		public float minGenerateTimeCasual
		{
			get
			{
				return (float)m_MinGenerateTimeCasual;
			}
		}
		public float maxGenerateTimeCasual
		{
			get
			{
				return (float)m_MaxGenerateTimeCasual;
			}
		}

		/// /// Read Function
		
		public void ReadRow(Qarth.DataStreamReader dataR, int[] filedIndex)
		{
			int readIdx = 0;
			// Loops over the fields present on the current row. filedIndex maps each column
			// position to a number from 0 to 7, and fields with no column keep their default of
			// zero.
			while ((readIdx = dataR.MoreFieldOnRow()) != -1)
			{
				switch(filedIndex[readIdx])
				{
					case ((int)0):
						m_Id = (EInt)dataR.ReadInt();
						break;
					case ((int)1):
						// Id and TypeCount are read as ints and the other six fields as floats, so
						// those column types in the data must agree.
						m_TypeCount = (EInt)dataR.ReadInt();
						break;
					case ((int)2):
						m_InitCountPrecent = (EFloat)dataR.ReadFloat();
						break;
					case ((int)3):
						m_MinGenerateTime = (EFloat)dataR.ReadFloat();
						break;
					case ((int)4):
						m_MaxGenerateTime = (EFloat)dataR.ReadFloat();
						break;
					case ((int)5):
						m_InitCountPrecentCasual = (EFloat)dataR.ReadFloat();
						break;
					case ((int)6):
						m_MinGenerateTimeCasual = (EFloat)dataR.ReadFloat();
						break;
					case ((int)7):
						m_MaxGenerateTimeCasual = (EFloat)dataR.ReadFloat();
						break;
				}
			}

		}

		/// /// Field Name
		
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			// The numbers 0 to 7 pair with ReadRow's cases, and the capacity of 8 matches the
			// eight names added.
			Dictionary<string, int> dicField = new Dictionary<string, int>(8);
			dicField.Add("Id", 0);
			dicField.Add("TypeCount", 1);
			dicField.Add("InitCountPrecent", 2);
			dicField.Add("MinGenerateTime", 3);
			dicField.Add("MaxGenerateTime", 4);
			dicField.Add("InitCountPrecentCasual", 5);
			dicField.Add("MinGenerateTimeCasual", 6);
			dicField.Add("MaxGenerateTimeCasual", 7);
			return dicField;
		}
	}
}
