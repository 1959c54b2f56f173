// Stand-in for Qarth's RandomHelper (not the real framework): a seeded System.Random.
using System;

namespace Qarth
{
    public static class RandomHelper
    {
        private static Random s_Random = new Random();

        public static int seed
        {
            set { s_Random = new Random(value); }
        }

        // The upper bound is excluded.
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_Random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }
    }
}
