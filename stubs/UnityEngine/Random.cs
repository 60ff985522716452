// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Random: random numbers in a range.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        /// <summary>min..max, both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(s_Random.Next(0, 0x1000001) / (double)0x1000000);
        }

        /// <summary>min..max-1 (max excluded); min when max &lt;= min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_Random.Next(min, max);
        }
    }
}
