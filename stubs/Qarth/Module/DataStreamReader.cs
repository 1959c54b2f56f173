// Stand-in for Qarth's DataStreamReader (not the real framework): reads a CSV table (first line the
// column names, then one row a line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Qarth
{
    public class DataStreamReader
    {
        private List<string[]> m_Rows = new List<string[]>();
        private int m_Row = 1;
        private int m_Col = -1;

        public DataStreamReader(byte[] data)
        {
            foreach (string line in Encoding.UTF8.GetString(data).Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                m_Rows.Add(line.Split(','));
            }
        }

        public int GetRowCount()
        {
            return m_Rows.Count - 1;
        }

        // For each column, the field number its name has in fieldHead, or -1.
        public int[] GetFieldIndex(Dictionary<string, int> fieldHead)
        {
            string[] head = m_Rows[0];
            int[] result = new int[head.Length];
            for (int i = 0; i < head.Length; i++)
            {
                int index;
                result[i] = fieldHead.TryGetValue(head[i], out index) ? index : -1;
            }
            return result;
        }

        // The column of the next non-empty cell on the row, or -1 (moving on to the next row).
        public int MoreFieldOnRow()
        {
            if (m_Row < m_Rows.Count)
            {
                string[] row = m_Rows[m_Row];
                while (++m_Col < row.Length)
                {
                    if (row[m_Col].Length > 0)
                    {
                        return m_Col;
                    }
                }
            }
            m_Row++;
            m_Col = -1;
            return -1;
        }

        public string ReadString()
        {
            return m_Rows[m_Row][m_Col];
        }

        public int ReadInt()
        {
            int value;
            int.TryParse(ReadString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public float ReadFloat()
        {
            float value;
            float.TryParse(ReadString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }
    }
}
