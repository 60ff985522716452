// Stand-in for the Unity engine (a plain one: nothing is drawn).
// QualitySettings: the quality level is kept; nothing is rendered at any level.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static int s_Level;

        public static void SetQualityLevel(int index)
        {
            s_Level = index;
        }
    }
}
