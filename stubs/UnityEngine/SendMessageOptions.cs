// Stand-in for the Unity engine (a plain one: nothing is drawn).
// SendMessageOptions: whether a message with no receiver is an error.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        /// <summary>No receiver is logged as an error.</summary>
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
