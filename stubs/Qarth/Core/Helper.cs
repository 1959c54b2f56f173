// Stand-in for Qarth's Helper (not the real framework): the string conversions the game uses.
using System;

namespace Qarth
{
    public static class Helper
    {
        public static bool String2Bool(string value)
        {
            return value == "true";
        }

        // Empty pieces (e.g. after a trailing separator) are skipped.
        public static int[] String2IntArray(string text, string separator)
        {
            return Array.ConvertAll(text.Split(separator, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        }
    }
}
