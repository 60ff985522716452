// Stand-in for NGUI: NGUIMath, the bounds of the widgets under a transform.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>
    /// The box around what the active widgets at or under trans cover, in trans's own space; an empty
    /// box at its origin when they cover nothing.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
        {
            Vector2 size = w.coveredSize;
            if (!w.enabled || size == Vector2.zero)
            {
                continue;
            }
            for (int i = 0; i < 4; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -size.x * 0.5f : size.x * 0.5f, (i & 2) == 0 ? -size.y * 0.5f : size.y * 0.5f, 0f);
                Vector3 p = trans.InverseTransformPoint(w.transform.TransformPoint(corner));
                if (!any)
                {
                    min = p;
                    max = p;
                    any = true;
                }
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}
