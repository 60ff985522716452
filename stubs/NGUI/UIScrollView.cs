// Stand-in for NGUI: UIScrollView, which scrolls the widgets under it inside the clip region of the
// UIPanel on its object. Scrolling moves the object one way and the clip region (clipOffset) the other,
// so the region stays where it is while the content slides through it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    UIPanel mPanel;

    UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
            }
            return mPanel;
        }
    }

    /// <summary>
    /// Whether the content is taller than the panel shows.
    /// </summary>
    public bool shouldMoveVertically
    {
        get
        {
            if (panel == null)
            {
                return false;
            }
            return NGUIMath.CalculateRelativeWidgetBounds(transform).size.y > panel.viewRect.height + 0.001f;
        }
    }

    /// <summary>
    /// Scrolls to the given fractions of the way: x 0 shows the content's left edge and 1 its right edge;
    /// y 0 shows its top and 1 its bottom. An axis on which the content fits is left as it is.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (panel == null)
        {
            return;
        }
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
        Rect view = panel.viewRect;
        Vector2 delta = Vector2.zero;
        if (b.size.x > view.width)
        {
            float left = Mathf.Lerp(b.min.x, b.max.x - view.width, Mathf.Clamp01(x));
            delta.x = left - view.xMin;
        }
        if (b.size.y > view.height)
        {
            float top = Mathf.Lerp(b.max.y, b.min.y + view.height, Mathf.Clamp01(y));
            delta.y = top - view.yMax;
        }
        panel.clipOffset = panel.clipOffset + delta;
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x - delta.x, pos.y - delta.y, pos.z);
    }

    /// <summary>
    /// Scrolls back to the content's top-left corner.
    /// </summary>
    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, false);
    }
}
