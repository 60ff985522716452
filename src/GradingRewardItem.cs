/*
 * Displays one season dan reward entry as a bold description line and a row of item icons, one
 * icon per award. RefItem hides all ItemUI children it created under the grid earlier. It then
 * refills them in award order and creates new ones once the existing icons run out.
 */
using System.Collections.Generic;
using UnityEngine;

public class GradingRewardItem : MonoBehaviour
{
    public UILabel desLab;
    public UIScrollView scroll;
    public UIGrid ItemPoint;

    /// <summary>
    /// Pooled item icons that grow on demand and are never removed.
    /// </summary>
    List<ItemUI> items = new List<ItemUI>();
  
  
    public void SetData(StrideArenadanRef _data1)
    {
        if (_data1 == null)
            return;
        if (desLab != null)
        {
            // The "[b]" prefix is markup that makes the label text bold.
            desLab.text = "[b]" + _data1.des;
        }
        if (ItemPoint != null)
        {
            RefItem(_data1);
        }
    }
    void RefItem(StrideArenadanRef _info)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }


        for (int i = 0; i < _info.awardList.Count; i++)
        {
            // Each award becomes a preview equipment info built from its eid and count.
            EquipmentInfo equipmentInfo = new EquipmentInfo(_info.awardList[i].eid, _info.awardList[i].count, EquipmentBelongTo.PREVIEW);
           
            if (items.Count <= i)
            {
                GameObject childItem = UIUtil.CreateItemUIGame(ItemPoint.gameObject);
                childItem.transform.parent = ItemPoint.transform;
                childItem.transform.localPosition = Vector3.zero;
                childItem.transform.localScale = Vector3.one;
                ItemUI itemUI = childItem.GetComponent<ItemUI>();
                // Tooltips are turned on once, when the icon is created; reused icons keep that
                // setting.
                itemUI.ShowTooltip = true;
                itemUI.FillInfo(equipmentInfo);
                items.Add(itemUI);
            }
            else
            {
                items[i].FillInfo(equipmentInfo);
                items[i].gameObject.SetActive(true);
            }
            // This runs inside the award loop, so the grid and scroll position are updated after
            // each award. With an empty award list every icon stays hidden and neither call runs.
            if(ItemPoint != null)
            {
                ItemPoint.Reposition();
            }
            if(scroll != null)
            {
                scroll.SetDragAmount(0.01f,0,false);
            }
        }
    }
}
