// Stand-in for NGUI: the helper enums of its AnimationOrTween namespace (moved here from src/AnimationOrTween/UITweener.cs).
using UnityEngine;
namespace AnimationOrTween
{
    public enum Direction
    {
        /// <summary>
        /// The sign gives the direction: -1 is reverse, 1 is forward and 0 toggles.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
    public enum DisableCondition
    {
        /// <summary>
        /// Uses the same -1 and 1 as Direction for reverse and forward, so the two line up.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
    public enum EnableCondition
    {
        /// <summary>
        /// DoNothing is 0, the default.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
    public enum Trigger
    {
        /// <summary>
        /// Values 0 to 13 are contiguous; the double-click and select triggers follow the activate
        /// group.
        /// </summary>
        OnClick = 0,
        OnHover = 1,
        OnPress = 2,
        OnHoverTrue = 3,
        OnHoverFalse = 4,
        OnPressTrue = 5,
        OnPressFalse = 6,
        OnActivate = 7,
        OnActivateTrue = 8,
        OnActivateFalse = 9,
        OnDoubleClick = 10,
        OnSelect = 11,
        OnSelectTrue = 12,
        OnSelectFalse = 13,
    }
}
