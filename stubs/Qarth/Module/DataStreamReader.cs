// Stand-in for Qarth's DataStreamReader (not the real framework): reads a CSV table (first line the
// column names, then one row a line; "quoted" cells may hold commas).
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
            string text = new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    m_Rows.Add(SplitLine(line.TrimEnd('\r')));
                }
            }
        }

        public int GetRowCount()
        {
            return Math.Max(0, m_Rows.Count - 1);
        }

        // For each column, the field number its name has in fieldHead, or -1.
        public int[] GetFieldIndex(Dictionary<string, int> fieldHead)
        {
            string[] head = m_Rows.Count > 0 ? m_Rows[0] : new string[0];
            int[] result = new int[head.Length];
            for (int i = 0; i < head.Length; i++)
            {
                int index;
                result[i] = fieldHead.TryGetValue(head[i].Trim(), out index) ? index : -1;
            }
            return result;
        }

        // The column of the next non-empty cell on the row, or -1 (moving on to the next row).
        public int MoreFieldOnRow()
        {
            if (m_Row < m_Rows.Count)
            {
                string[] row = m_Rows[m_Row];
                while (++m_Col < row.Length && m_Col < m_Rows[0].Length)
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
            int.TryParse(ReadString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public float ReadFloat()
        {
            float value;
            float.TryParse(ReadString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        private static string[] SplitLine(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append(c);
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    cells.Add(cell.ToString());
                    cell.Clear();
                }
                else
                {
                    cell.Append(c);
                }
            }
            cells.Add(cell.ToString());
            return cells.ToArray();
        }
    }
}
