/*
 * Renders one reward tier: its description plus a grid of item icons built from the tier's reward
 * entries. The ItemUI objects are reused across calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SingleRewardItem : MonoBehaviour 
{
    public UILabel rankNumLab;
    public UIScrollView scroll;
    public UIGrid itemPoint;

    protected List<ItemUI> leftColl = new List<ItemUI>();

    /// <summary>
    /// ItemUIs are pooled by index, and surplus ones stay hidden. Each reward entry becomes a
    /// PREVIEW EquipmentInfo, with its id, count and level cast to int.
    /// </summary>
    public void SetData(st.net.NetBase.global_rewards_info _data)
    {
        if (rankNumLab != null)
        {
            rankNumLab.text = _data.desc;
        }
        if (itemPoint != null)
        {
            for (int i = 0; i < leftColl.Count; i++)
            {
                leftColl[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < _data.treasure_rewards_info.Count; i++)
            {
                if (leftColl.Count <= i)
                {
                    ItemUI item = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);
                    leftColl.Add(item);
                }
                leftColl[i].gameObject.SetActive(true);
                EquipmentInfo info = new EquipmentInfo((int)_data.treasure_rewards_info[i].item_id, (int)_data.treasure_rewards_info[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.treasure_rewards_info[i].item_lev);
                leftColl[i].FillInfo(info);
            }
            itemPoint.Reposition();
        }
        if (scroll != null)
        {
            // Resets the scroll view's drag position after the content changes.
            scroll.SetDragAmount(0.01f, 0, false);
        }
    }
    public SingleRewardItem CreateNew(Transform _parent)
    {
        // Unlike SingleRankItem.CreateNew, this leaves the clone's active state as inherited from
        // the source, so callers activate it themselves.
        SingleRewardItem res = Instantiate(this) as SingleRewardItem;
        res.transform.parent = _parent;
        res.transform.localPosition = Vector3.zero;
        res.transform.localScale = Vector3.one;
        return res;
    }
}
