/*
 * Shows one AdventureRef's name and opening note on an entry and, when the entry's object is
 * clicked, hands that row to the callback that FillInfo stored.
 */
using UnityEngine;
using System;

/// <summary>
/// 冒险界面左侧的一个副本入口：名称与开放说明，有免费次数时显示红点，点击后选中该副本
/// </summary>
public class AdventureAccessUI : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel openDes;
    public GameObject redPoint;

    protected AdventureRef curInfo;
    protected Action<AdventureRef, bool> onSelect;

    void Awake()
    {
        // This is set in Awake, so a click before FillInfo reaches OnClickItem with no row and
        // does nothing.
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    public void FillInfo(AdventureRef _info, Action<AdventureRef, bool> _onSelect)
    {
        curInfo = _info;
        onSelect = _onSelect;
        if (nameLabel != null)
        {
            // _info is read here without a null check, so FillInfo needs a non-null row whenever
            // nameLabel is set.
            nameLabel.text = _info.name;
        }
        if (openDes != null)
        {
            openDes.text = _info.opendes;
        }
    }

    public void SetRedPoint(bool _show)
    {
        if (redPoint != null)
        {
            redPoint.SetActive(_show);
        }
    }

    protected void OnClickItem(GameObject _go)
    {
        if (onSelect != null && curInfo != null)
        {
            onSelect(curInfo, false);
        }
    }
}
