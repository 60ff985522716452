// Stand-in for NGUI: UIPanel, which would draw the widgets under it, cut to its clip region. The region
// (centre x, y and size z, w in the panel's space) is moved by clipOffset; a region of no size does not
// cut, and the panel shows the whole screen.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField] Vector4 mClipRegion = Vector4.zero;
    [SerializeField] Vector2 mClipOffset = Vector2.zero;
    [SerializeField] float mAlpha = 1f;

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public Vector4 baseClipRegion
    {
        get { return mClipRegion; }
        set { mClipRegion = value; }
    }

    /// <summary>
    /// The alpha every widget under the panel is drawn with (TweenAlpha).
    /// </summary>
    internal float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>
    /// What the panel shows, in its own space: the clip region moved by clipOffset, or the screen.
    /// </summary>
    internal Rect viewRect
    {
        get
        {
            Vector2 size = mClipRegion.z > 0f && mClipRegion.w > 0f
                ? new Vector2(mClipRegion.z, mClipRegion.w)
                : new Vector2(Screen.width, Screen.height);
            Vector2 center = new Vector2(mClipRegion.x + mClipOffset.x, mClipRegion.y + mClipOffset.y);
            return new Rect(center.x - size.x * 0.5f, center.y - size.y * 0.5f, size.x, size.y);
        }
    }
}
