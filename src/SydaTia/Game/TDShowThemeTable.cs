/*
 * Loads the show_theme table into an id-keyed dictionary and a file-order list, using the same
 * clear, read and drop-duplicate flow as the other tables. It also builds random element names
 * from the table. RandomShowElement uses only the number of loaded rows, not any row's values.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	public static class TDShowThemeTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "show_theme");

		private static Dictionary<int, TDShowTheme> m_DataCache = new Dictionary<int, TDShowTheme>();
		private static List<TDShowTheme> m_DataList = new List<TDShowTheme>();

		private static void CompleteRowAdd(TDShowTheme tdData)
		{

		}
		
		/// <summary>
		/// Picks one theme position for the whole result, then draws count distinct numbers from 1
		/// to 8 without replacement. For example, theme position 2 and a draw of 5 give element3_5.
		/// Because the pool holds eight numbers, count can be at most 8.
		/// </summary>
		public static string[] RandomShowElement(int count)
		{
			var themeIDIndex = RandomHelper.Range(0, m_DataList.Count);

			var list = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8 };

			var result = new string[count];

			for (int i = 0; i < count; i++)
			{
				var index = RandomHelper.Range(0, list.Count);

				result[i] = string.Format("element{0}_{1}", themeIDIndex + 1, list[index]);

				// Removing the drawn entry keeps the names within one call distinct.
				list.RemoveAt(index);
			}

			return result;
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
			int[] filedIndex = dataR.GetFieldIndex(TDShowTheme.GetFieldHeadIndex());

			for (int index = 0; index < dataCount; index++)
			{
				TDShowTheme calculateInstance = new TDShowTheme();
				calculateInstance.ReadRow(dataR, filedIndex);
				
				OnAddRow(calculateInstance);
				
				calculateInstance.Reset();
				CompleteRowAdd(calculateInstance);
			}
			
			Log.i(string.Format("Parse Success TDShowTheme"));
		}
		
		private static void OnAddRow(TDShowTheme memberInstance)
		{
			int memberId = memberInstance.id;

			// Duplicates are logged and skipped, so count equals the list size.
			if (m_DataCache.ContainsKey(memberId))
			{
				Log.e(string.Format("Invaild,  TDShowThemeTable Id already exists {0}", memberId));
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
		
		public static List<TDShowTheme> dataList
		{
			get
			{
				return m_DataList;
			}
		}
		
		public static TDShowTheme GetData(int key)
		{
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}
			
			Log.w(string.Format("Can't find key {0} in TDShowTheme", key));
			return null;
		}
	}
}
