// Stand-in for the Unity engine (a plain one: nothing is drawn).
// KeyCode: the keys the program asks Input about.
namespace UnityEngine
{
    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        Minus = 45,
        Alpha0 = 48,
        Alpha9 = 57,
        Equals = 61,
        O = 111,
        F2 = 283,
        F3 = 284
    }
}
