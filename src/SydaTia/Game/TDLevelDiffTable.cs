/*
 * Loads the level difficulty table into a dictionary keyed by id and a list in file order, and
 * resolves a level's difficulty by chaining through TDLevelTable. Parse clears both stores before
 * reading, so Reload replaces everything. Rows with a repeated id are logged and dropped, which
 * keeps the two stores the same size.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	public static class TDLevelDiffTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "level_diff");

		private static Dictionary<int, TDLevelDiff> m_DataCache = new Dictionary<int, TDLevelDiff>();
		private static List<TDLevelDiff> m_DataList = new List<TDLevelDiff>();

		private static void CompleteRowAdd(TDLevelDiff tdData)
		{

		}

		/// <summary>
		/// Looks up the level row, then looks up its levelDiff id here. When that id is absent, the
		/// last difficulty in file order is used. The table needs at least one row, because count -
		/// 1 would otherwise be -1.
		/// </summary>
		public static TDLevelDiff GetLevelDiffByIndex(int levelIndex)
		{
			var level = TDLevelTable.GetLevelByIndex(levelIndex);

			if (level == null)
			{
				//返回最大的难度
				return m_DataList[count - 1];
			}

			TDLevelDiff diff = GetData(level.levelDiff);

			if (diff == null)
				diff = m_DataList[count - 1];

			return diff;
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
			int[] filedIndex = dataR.GetFieldIndex(TDLevelDiff.GetFieldHeadIndex());

			for (int index = 0; index < dataCount; index++)
			{
				TDLevelDiff calculateInstance = new TDLevelDiff();
				calculateInstance.ReadRow(dataR, filedIndex);
				
				OnAddRow(calculateInstance);
				
				calculateInstance.Reset();
				CompleteRowAdd(calculateInstance);
			}
			
			Log.i(string.Format("Parse Success TDLevelDiff"));
		}
		
		private static void OnAddRow(TDLevelDiff memberInstance)
		{
			int memberId = memberInstance.id;

			// The first row with a given id wins, and later duplicates reach neither the cache nor
			// the list.
			if (m_DataCache.ContainsKey(memberId))
			{
				Log.e(string.Format("Invaild,  TDLevelDiffTable Id already exists {0}", memberId));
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
		
		public static List<TDLevelDiff> dataList
		{
			get
			{
				return m_DataList;
			}
		}
		
		public static TDLevelDiff GetData(int key)
		{
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}
			
			Log.w(string.Format("Can't find key {0} in TDLevelDiff", key));
			return null;
		}
	}
}
