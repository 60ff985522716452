/*
 * A preview panel that lists a package's items in a grid. It pools ItemUI cells and shows each
 * item's count multiplied by the package multiplier.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class PrerogativeDiamondBuyPanel : MonoBehaviour
{
    public UIGrid point;
    public UIScrollView scorll;

    protected List<ItemUI> list = new List<ItemUI>();

    public void SetData(List<item_list> _itemList, int _multi)
    {
        // If no grid is assigned, the call does nothing.
        if (point != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < _itemList.Count; i++)
            {
                if (list.Count <= i)
                {
                    ItemUI go = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one, true);
                    list.Add(go);
                }

                list[i].gameObject.SetActive(true);
                // The cast applies before the multiplication: item_num is made an int first and
                // then scaled. For example, 3 with multi 2 shows 6.
                list[i].FillInfo(new EquipmentInfo((int)_itemList[i].item_id, (int)_itemList[i].item_num * _multi, EquipmentBelongTo.PREVIEW, (int)_itemList[i].item_lev));
            }

            point.Reposition();
        }
    }
}
