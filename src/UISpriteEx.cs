using UnityEngine;

/// <summary>
/// A sprite that can be shown in grey, e.g. for a locked or used-up button.
/// </summary>
public class UISpriteEx : UISprite
{
    /// <summary>
    /// 0 is the sprite's own colours, 1 is grey. Callers spell the two states in several ways.
    /// </summary>
    public enum ColorGray
    {
        normal = 0,
        Normal = normal,
        NORMAL = normal,
        ColorGray_Normal = normal,
        colorfull = normal,
        colorPrimary = normal,
        Original = normal,
        ok = normal,
        BLACK = normal,
        Gray = 1,
        gray = Gray,
        GRAY = Gray,
        Grey = Gray,
        colorGray = Gray,
        ColorGray_Empty = Gray,
    }

    [SerializeField] ColorGray isGray = ColorGray.normal;

    public ColorGray IsGray
    {
        get { return isGray; }
        set { isGray = value; }
    }
}
