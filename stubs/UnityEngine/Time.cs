// Stand-in for Unity's Time (not the real engine): simulated clock, advanced by Application.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 30f; }
        }

        public static float time { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }

        public static int frameCount { get; internal set; }
    }
}
