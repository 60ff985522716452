/*
 * One attribute row: FillInfo copies icon and name from a table row and the point count into
 * labels, skipping unassigned widgets, and CreateNew clones this row under a parent.
 */
using UnityEngine;

/// <summary>
/// 传说属性点面板的一类属性：图标、名称与已加的点数
/// </summary>
public class LegendaryLevelAttrItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel nameLab;
    public UILabel levLab;

    public void FillInfo(LegendaryLevelattributeClassRef _data, int _lev)
    {
        if (icon != null)
        {
            icon.spriteName = _data.icon;
        }
        if (nameLab != null)
        {
            nameLab.text = _data.name;
        }
        if (levLab != null)
        {
            levLab.text = _lev.ToString();
        }
    }

    /// <summary>
    /// Clones this instance as a template; resetting local position and scale after reparenting
    /// keeps the copy at the parent's origin at unit size.
    /// </summary>
    public LegendaryLevelAttrItem CreateNew(Transform _parent)
    {
        LegendaryLevelAttrItem item = Instantiate(this) as LegendaryLevelAttrItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
