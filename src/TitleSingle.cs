/*
 * One row of the title list. FillInfo shows a TitleInfo's icon, name and not-owned marker and
 * keeps the selection callback, which the click handler invokes with that info. Rows are cloned
 * from a template through CreateNew.
 */
using UnityEngine;
using System;

/// <summary>
/// 称号列表中的一行：图标、名称，未拥有时显示未获得标记；点击后选中
/// </summary>
public class TitleSingle : MonoBehaviour
{
    public UISprite titleIcon;
    public UILabel titleName;
    public GameObject notOwn;

    public TitleInfo curInfo;
    protected Action<TitleInfo> onSelect;

    public void FillInfo(TitleInfo _info, Action<TitleInfo> _onSelect)
    {
        curInfo = _info;
        onSelect = _onSelect;
        // Each widget reference is optional and is skipped when missing, but _info itself must not
        // be null.
        if (titleIcon != null)
        {
            titleIcon.spriteName = _info.IconName;
        }
        if (titleName != null)
        {
            titleName.text = _info.Name;
        }
        if (notOwn != null)
        {
            notOwn.SetActive(!_info.IsOwn);
        }
    }

    /// <summary>
    /// NGUI的点击消息
    /// </summary>
    void OnClick()
    {
        if (onSelect != null && curInfo != null)
        {
            onSelect(curInfo);
        }
    }

    public TitleSingle CreateNew(Transform _parent)
    {
        // Called on a template row: the clone sits at the parent's origin with unit scale and is
        // activated even if the template is inactive, but it still needs FillInfo.
        TitleSingle item = Instantiate(this) as TitleSingle;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
