// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Time: advanced by PlayerLoop at the start of each frame.
namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;

        /// <summary>Game time (scaled) at the start of this frame.</summary>
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        /// <summary>Longest frame the loop counts (Frame() with real time).</summary>
        public static float maximumDeltaTime = 0.3333333f;
        /// <summary>When above 0, each frame lasts 1/captureFramerate seconds whatever the real time.</summary>
        public static int captureFramerate;

        public static float realtimeSinceStartup
        {
            get { return PlayerLoop.realtimeSinceStartup; }
        }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * s_TimeScale;
            time += deltaTime;
        }
    }
}
