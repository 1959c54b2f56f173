/*
 * Loads the level table into an id-keyed dictionary and a file-order list. Parse clears both
 * first, so Reload starts over. Lookups by level go through the id, with a fallback to the last
 * row.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	public static class TDLevelTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "level");

		private static Dictionary<int, TDLevel> m_DataCache = new Dictionary<int, TDLevel>();
		private static List<TDLevel> m_DataList = new List<TDLevel>();

		private static void CompleteRowAdd(TDLevel tdData)
		{

		}

		public static TDLevel GetLevelByIndex(int levelIndex)
		{
			// The argument is used as an id key, not a list position. For ids 1 to 50 stored in
			// order, a request for 60 misses and returns the row with id 50. An empty table makes
			// count - 1 equal -1.
			var level = GetData(levelIndex);

			if (level == null)
			{
				level = m_DataList[count - 1];
			}

			return level;
		}
		
		public static string GenerateLevelName(int levelIndex)
		{
			// Converts a zero-based index to a one-based name, so 0 gives Level_1.
			return string.Format("Level_{0}", levelIndex + 1);
		}

		public static TDTableMetaData metaData
		{
			get
			{
				return m_MetaData;
			}
		}
		
		public static void Parse(byte[] fileData)
		{
			m_DataCache.Clear();
			m_DataList.Clear();
			
			DataStreamReader dataR = new DataStreamReader(fileData);
			int dataCount = dataR.GetRowCount();
			int[] filedIndex = dataR.GetFieldIndex(TDLevel.GetFieldHeadIndex());

			for (int index = 0; index < dataCount; index++)
			{
				TDLevel calculateInstance = new TDLevel();
				calculateInstance.ReadRow(dataR, filedIndex);
				
				OnAddRow(calculateInstance);
				
				calculateInstance.Reset();
				CompleteRowAdd(calculateInstance);
			}
			
			Log.i(string.Format("Parse Success TDLevel"));
		}
		
		private static void OnAddRow(TDLevel memberInstance)
		{
			int memberId = memberInstance.id;

			// Duplicate ids are logged and skipped, so count matches the list length.
			if (m_DataCache.ContainsKey(memberId))
			{
				Log.e(string.Format("Invaild,  TDLevelTable Id already exists {0}", memberId));
				return;
			}
			m_DataCache.Add(memberId, memberInstance);
			m_DataList.Add(memberInstance);
		}
		
		public static void Reload(byte[] fileData)
        {
			Parse(fileData);
        }

		public static int count
		{
			get
			{
				return m_DataCache.Count;
			}
		}
		
		public static List<TDLevel> dataList
		{
			get
			{
				return m_DataList;
			}
		}
		
		public static TDLevel GetData(int key)
		{
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}
			
			// Unlike TDLevelDiffTable.GetData, a miss here returns null without a warning.
			return null;
		}
	}
}
