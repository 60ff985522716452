// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Caching: Unity's cache of downloaded asset bundles. Nothing is downloaded into a cache here, so it is always empty.
namespace UnityEngine
{
    public static class Caching
    {
        /// <summary>Empties the bundle cache; true when it is empty afterwards.</summary>
        public static bool CleanCache()
        {
            return true;
        }
    }
}
