/*
 * List cell for one item entry. It shows the name and an icon with the stack count, and stores the
 * entry in curInfo. On click it reports the entry, with the state of its UIToggle, to the callback
 * given to SetData, but only when a callback exists and a toggle is present.
 */
using UnityEngine;
using System;

public class EntourageRuneExchangeItem : MonoBehaviour
{
    public ItemUI item;

    public UILabel nameLab;

    public EquipmentInfo curInfo;

    public void SetData(EquipmentInfo _info, Action<EquipmentInfo, bool> _callBack)
    {
        curInfo = _info;
        if (nameLab != null)
        {
            nameLab.text = _info.ItemName;
        }

        if (item != null)
        {
            item.FillInfo(new EquipmentInfo(_info.EID, _info.StackCurCount, EquipmentBelongTo.PREVIEW));
            item.ShowTooltip = false;
        }

        UIEventListener.Get(gameObject).onClick = (x) =>
        {
            if (_callBack != null)
            {
                UIToggle tog = GetComponent<UIToggle>();
                if (tog != null)
                {
                    _callBack(_info, tog.value);
                }
            }
        };
    }

    public EntourageRuneExchangeItem CreatNew(Transform _parent)
    {
        EntourageRuneExchangeItem item = Instantiate(this);
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
