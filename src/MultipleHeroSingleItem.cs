/*
 * Draws one entourage as a level label, a name and a preview icon. The two-argument SetData also
 * stores the info, hides the icon tooltip and makes a click report the hero with the object's
 * UIToggle value. The one-argument form only draws. CreatNew clones this item under a parent with
 * zero local position and unit scale.
 */
using System;
using UnityEngine;

public class MultipleHeroSingleItem : MonoBehaviour
{
    public UILabel lvLab;
    public ItemUI item;
    public UILabel nameLab;

    protected NewEntourageInfo curInfo;

    public void SetData(NewEntourageInfo _info, Action<NewEntourageInfo, bool> _callBack)
    {
        curInfo = _info;
        if (lvLab != null)
        {
            lvLab.text = "Lv " + _info.CurLevel.ToString();
        }
        if (nameLab != null)
        {
            nameLab.text = _info.Name;
        }
        if (item != null)
        {
            item.FillInfo(new EquipmentInfo(_info.itemId, EquipmentBelongTo.PREVIEW, 0));
            item.ShowTooltip = false;
        }

        // Replaces any earlier click handler. Nothing happens without a callback or a UIToggle
        // component on the object.
        UIEventListener.Get(this.gameObject).onClick = delegate (GameObject x)
        {
            if (_callBack != null)
            {
                UIToggle uIToggle = this.GetComponent<UIToggle>();
                if (uIToggle != null)
                {
                    _callBack(_info, uIToggle.value);
                }
            }
        };
    }

    public void SetData(NewEntourageInfo _info)
    {
        if (lvLab != null)
        {
            lvLab.text = "Lv " + _info.CurLevel.ToString();
        }
        if (nameLab != null)
        {
            nameLab.text = _info.Name;
        }
        if (item != null)
        {
            item.FillInfo(new EquipmentInfo(_info.itemId, EquipmentBelongTo.PREVIEW, 0));
        }
    }

    public MultipleHeroSingleItem CreatNew(Transform _parent)
    {
        // The clone keeps the source's active state; callers activate it themselves.
        MultipleHeroSingleItem _new = Instantiate(this);
        _new.transform.parent = _parent;
        _new.transform.localPosition = Vector3.zero;
        _new.transform.localScale = Vector3.one;
        return _new;
    }
}
