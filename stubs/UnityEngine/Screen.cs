// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Screen: the size of a screen that is not there.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; } = 1136;
        public static int height { get; } = 640;
        /// <summary>SleepTimeout.NeverSleep or SystemSetting; kept, no device sleeps here.</summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
