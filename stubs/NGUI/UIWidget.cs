// Stand-in for NGUI: UIWidget, the base of the drawn elements. Nothing is drawn; a widget keeps its
// colour, its size and the part of it that is drawn, centred on its transform. The layout classes
// (UIGrid, UITable, UIScrollView, NGUIMath) read the rectangle it covers.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField] Color mColor = Color.white;
    [SerializeField] int mWidth = 100;
    [SerializeField] int mHeight = 100;
    [SerializeField] Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

    /// <summary>
    /// When set, the BoxCollider on the same object follows the widget's size.
    /// </summary>
    public bool autoResizeBoxCollider = false;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public int width
    {
        get { return mWidth; }
        set
        {
            mWidth = Mathf.Max(0, value);
            ResizeCollider();
        }
    }

    public int height
    {
        get { return mHeight; }
        set
        {
            mHeight = Mathf.Max(0, value);
            ResizeCollider();
        }
    }

    public Vector2 localSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    /// <summary>
    /// The drawn part as fractions of the widget (left, bottom, right, top), 0 to 1.
    /// </summary>
    public Vector4 drawRegion
    {
        get { return mDrawRegion; }
        set
        {
            mDrawRegion = new Vector4(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y), Mathf.Clamp01(value.z), Mathf.Clamp01(value.w));
        }
    }

    /// <summary>
    /// Sizes the widget and places it so that its bottom-left corner is at (x, y) in its parent.
    /// </summary>
    public void SetRect(float x, float y, float width, float height)
    {
        this.width = Mathf.RoundToInt(width);
        this.height = Mathf.RoundToInt(height);
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(x + width * 0.5f, y + height * 0.5f, pos.z);
    }

    /// <summary>
    /// Puts the widget on whole pixels at a scale of one.
    /// </summary>
    public void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(scale.x < 0f ? -1f : 1f, scale.y < 0f ? -1f : 1f, 1f);
    }

    /// <summary>
    /// The size of what the widget covers (a label covers its text).
    /// </summary>
    internal virtual Vector2 coveredSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    void ResizeCollider()
    {
        if (!autoResizeBoxCollider)
        {
            return;
        }
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null)
        {
            box.center = Vector3.zero;
            box.size = new Vector3(mWidth, mHeight, box.size.z);
        }
    }
}
