// Stand-in for Qarth's DateFormatHelper (not the real framework): a duration in its two largest units.
namespace Qarth
{
    public static class DateFormatHelper
    {
        // From the largest non-zero unit (days down to seconds) and the one after it: 3725 gives 1h2m.
        public static string FormatMaxUnitDayOutTwo(long seconds)
        {
            long[] values = { seconds / 86400, seconds % 86400 / 3600, seconds % 3600 / 60, seconds % 60 };
            string[] units = { "d", "h", "m", "s" };
            int first = 0;
            while (first < 3 && values[first] == 0)
            {
                first++;
            }
            string result = values[first] + units[first];
            if (first < 3)
            {
                result += values[first + 1] + units[first + 1];
            }
            return result;
        }
    }
}
