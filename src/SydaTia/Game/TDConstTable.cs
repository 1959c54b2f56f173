/*
 * Loads the const table into a map from Id text to Value text and answers lookups keyed by a
 * ConstType's name. Parse replaces the whole map. Any query made before Parse finds nothing, logs
 * a warning and falls back to the empty or default result.
 */
using System.Collections.Generic;
using System.Globalization;
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// The const table: one Value for each ConstType name in Id.
	/// </summary>
	public static class TDConstTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "const");

		private static Dictionary<string, string> m_DataCache = new Dictionary<string, string>();

		public static TDTableMetaData metaData
		{
			get
			{
				return m_MetaData;
			}
		}

		public static void Parse(byte[] fileData)
		{
			// Clearing first means a reparse drops rows that are gone from the file.
			m_DataCache.Clear();

			DataStreamReader dataR = new DataStreamReader(fileData);
			int dataCount = dataR.GetRowCount();
			Dictionary<string, int> dicField = new Dictionary<string, int>(2);
			dicField.Add("Id", 0);
			dicField.Add("Value", 1);
			int[] filedIndex = dataR.GetFieldIndex(dicField);

			for (int index = 0; index < dataCount; index++)
			{
				string id = null;
				string value = null;
				int readIdx = 0;
				while ((readIdx = dataR.MoreFieldOnRow()) != -1)
				{
					// Columns whose filedIndex entry is neither 0 nor 1 fall through the switch
					// and are not stored.
					switch (filedIndex[readIdx])
					{
						case 0:
							id = dataR.ReadString();
							break;
						case 1:
							value = dataR.ReadString();
							break;
					}
				}

				// Rows without an Id are dropped. A repeated Id keeps the last row's value, which
				// stays null if that row had no Value column.
				if (id != null)
				{
					m_DataCache[id] = value;
				}
			}

			Log.i(string.Format("Parse Success TDConst"));
		}

		public static string QueryString(ConstType type)
		{
			string value;
			if (m_DataCache.TryGetValue(type.ToString(), out value))
			{
				return value;
			}

			Log.w(string.Format("Can't find key {0} in TDConst", type));
			// A missing key gives an empty string, which fails to parse, so QueryFloat returns its
			// default and QueryInt returns 0.
			return string.Empty;
		}

		public static float QueryFloat(ConstType type, float defaultValue)
		{
			float result;
			if (float.TryParse(QueryString(type), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
			{
				return result;
			}
			return defaultValue;
		}

		public static int QueryInt(ConstType type)
		{
			int result;
			// The parse result is ignored: on failure result is left at 0, so "12.5" or a missing
			// key both give 0.
			int.TryParse(QueryString(type), NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
			return result;
		}
	}
}
