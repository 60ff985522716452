// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Screen: the size of a screen that is not there (the host may set it).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1136;
        public static int height { get; private set; } = 640;
        /// <summary>SleepTimeout.NeverSleep or SystemSetting; kept, no device sleeps here.</summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
