// Stand-in for Unity's Mathf (not the real engine): the few helpers the game calls.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// If a is NaN this returns NaN, unlike Unity, which returns b.
        /// </summary>
        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static int Abs(int v)
        {
            return Math.Abs(v);
        }

        public static float Abs(float v)
        {
            return Math.Abs(v);
        }
    }
}
