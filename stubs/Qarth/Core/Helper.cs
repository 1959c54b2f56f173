// Stand-in for Qarth's Helper (not the real framework): the string conversions the game uses.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Qarth
{
    public static class Helper
    {
        public static bool String2Bool(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            value = value.Trim();
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        // Empty pieces (e.g. after a trailing separator) are skipped.
        public static int[] String2IntArray(string text, string separator)
        {
            List<int> result = new List<int>();
            if (text != null)
            {
                foreach (string piece in text.Split(separator))
                {
                    if (piece.Trim().Length > 0)
                    {
                        result.Add(int.Parse(piece.Trim(), CultureInfo.InvariantCulture));
                    }
                }
            }
            return result.ToArray();
        }
    }
}
