/*
 * Shows one entourage entry (name, level text and an item icon) as a reusable list cell and
 * reports clicks to its owner. An owner clones a prefab instance through CreatNew and then calls
 * one of the SetData variants. The callback variants store the entry in curInfo and install a
 * click handler that passes the entry with the current state of the cell's UIToggle, so the owner
 * reads selection from that toggle.
 */
using UnityEngine;
using System;

public class EntourageExchangeItem : MonoBehaviour
{
    public UILabel lvLab;

    public ItemUI item;

    public UILabel nameLab;

    public NewEntourageInfo curInfo;

    /// <summary>
    /// Shows CurSoulNum as the icon's count. The callback fires only when one was given and the
    /// GameObject carries a UIToggle, which is looked up again on each click.
    /// </summary>
    public void SetData(NewEntourageInfo _info, Action<NewEntourageInfo, bool> _callBack)
    {
        curInfo = _info;
        if (nameLab != null)
        {
            nameLab.text = _info.Name;
        }

        if (lvLab != null)
        {
            lvLab.text = "Lv " + _info.CurLevel;
        }

        if (item != null)
        {
            item.FillInfo(new EquipmentInfo(_info.itemId, _info.CurSoulNum , EquipmentBelongTo.PREVIEW));
            item.ShowTooltip = false;
        }

        UIEventListener.Get(gameObject).onClick = (x) =>
        {
            if(_callBack != null)
            {
                UIToggle tog = GetComponent<UIToggle>();
                if(tog != null)
                {
                    _callBack(_info, tog.value);
                }
            }
        };
    }

    public void SetDataInHerite(NewEntourageInfo _info, Action<NewEntourageInfo, bool> _callBack)
    {
        curInfo = _info;
        if (nameLab != null)
        {
            nameLab.text = _info.Name;
        }

        if (lvLab != null)
        {
            lvLab.text = "Lv " + _info.CurLevel;
        }

        if (item != null)
        {
            item.FillInfo(new EquipmentInfo(_info.itemId, EquipmentBelongTo.PREVIEW));
            item.ShowTooltip = false;
        }

        // Looked up once and captured by the click handler. It is reset to unchecked so that a
        // cell reused from an earlier list starts unselected and its first click reports true.
        UIToggle tog = GetComponent<UIToggle>();
        if (tog != null)
        {
            tog.Set(false);
        }
        UIEventListener.Get(gameObject).onClick = (x) =>
        {
            if (_callBack != null && tog != null)
            {
                _callBack(_info, tog.value);
            }
        };
    }

    /// <summary>
    /// Display only: curInfo and the click handler are left as they were.
    /// </summary>
    public void SetData(NewEntourageInfo _info)
    {
        if(lvLab != null)
        {
            lvLab.text = "Lv " + _info.CurLevel;
        }

        if (nameLab != null)
        {
            nameLab.text = _info.Name;
        }

        if(item != null)
        {
            item.FillInfo(new EquipmentInfo(_info.itemId, EquipmentBelongTo.PREVIEW));
        }
    }

    /// <summary>
    /// Clones this cell under the parent, with zero local position and unit scale.
    /// </summary>
    public EntourageExchangeItem CreatNew(Transform _parent)
    {
        EntourageExchangeItem item = Instantiate(this);
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
