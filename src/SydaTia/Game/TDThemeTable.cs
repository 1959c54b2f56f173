/*
 * Loads theme rows into a map by id and a list in file order, reading each row through
 * TDTheme.ReadRow with the column map built from TDTheme's field heads. Parse and Reload both
 * clear and rebuild the two collections. GetData gives null, with a warning, for an unknown id.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	public static class TDThemeTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "theme");

		private static Dictionary<int, TDTheme> m_DataCache = new Dictionary<int, TDTheme>();
		private static List<TDTheme> m_DataList = new List<TDTheme>();

		private static void CompleteRowAdd(TDTheme tdData)
		{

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
			int[] filedIndex = dataR.GetFieldIndex(TDTheme.GetFieldHeadIndex());

			for (int index = 0; index < dataCount; index++)
			{
				TDTheme calculateInstance = new TDTheme();
				calculateInstance.ReadRow(dataR, filedIndex);
				
				OnAddRow(calculateInstance);
				
				// The same instance is already stored by OnAddRow, so whatever Reset does applies
				// to the stored theme.
				calculateInstance.Reset();
				CompleteRowAdd(calculateInstance);
			}
			
			Log.i(string.Format("Parse Success TDTheme"));
		}
		
		private static void OnAddRow(TDTheme memberInstance)
		{
			int memberId = memberInstance.id;

			// With a duplicate id the first row is kept. The later row is logged and left out of
			// both collections, so count and dataList.Count agree.
			if (m_DataCache.ContainsKey(memberId))
			{
				Log.e(string.Format("Invaild,  TDThemeTable Id already exists {0}", memberId));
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
		
		public static List<TDTheme> dataList
		{
			get
			{
				// This is the live list, so callers see the next Parse clear and refill it, and
				// any change they make alters the table.
				return m_DataList;
			}
		}
		
		public static TDTheme GetData(int key)
		{
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}
			
			Log.w(string.Format("Can't find key {0} in TDTheme", key));
			return null;
		}
	}
}
