// Stand-in for the Unity engine (a plain one: nothing is drawn).
// GUI: the immediate-mode controls draw nothing and, with no device, nothing is typed or dragged.
namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>The text as it was: nothing is typed.</summary>
        public static string TextField(Rect position, string text)
        {
            return text ?? "";
        }

        public static void Label(Rect position, string text)
        {
        }

        /// <summary>The value, kept between the slider's ends: nothing is dragged.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            return leftValue <= rightValue ? Mathf.Clamp(value, leftValue, rightValue) : Mathf.Clamp(value, rightValue, leftValue);
        }
    }
}
