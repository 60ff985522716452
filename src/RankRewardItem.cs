/*
 * Shows one rank-reward tier: a description and a grid of item icons. Two SetData overloads, for
 * treasure and limit-summon reward records, run the same steps and pool ItemUI clones of
 * singlePrefab in itemCollection across calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankRewardItem : MonoBehaviour {

    public UILabel desLab;
    public UIGrid itemPoint;
    public ItemUI singlePrefab;

    protected List<ItemUI> itemCollection = new List<ItemUI>();
    

    public void SetData(st.net.NetBase.treasure_rank_reward_des _info)
    {
        // All pooled icons are hidden before the null check, so a null record leaves the grid
        // empty and a shorter item list leaves no stale icons.
        for (int j = 0; j < itemCollection.Count; j++)
        {
            itemCollection[j].gameObject.SetActive(false);
        }
        if (_info != null)
        {
            if (desLab != null)
            {
                desLab.text = _info.desc;
            }
            // Icons are filled only when itemPoint is assigned; otherwise only the description
            // changes.
            if (itemPoint != null)
            {
                for (int i = 0; i < _info.items.Count; i++)
                {
                    // Each reward becomes a preview EquipmentInfo built from id, count and level,
                    // each cast to int.
                    EquipmentInfo equipInfo = new EquipmentInfo((int)_info.items[i].item_id,
                        (int)_info.items[i].item_num,
                        EquipmentBelongTo.PREVIEW,
                        (int)_info.items[i].item_lev);
                    // When index i is beyond the pool, singlePrefab is cloned under itemPoint with
                    // unit scale and zero offset; otherwise the existing icon is reactivated and
                    // refilled.
                    if (itemCollection.Count <= i)
                    {
                        ItemUI itemInfoUi = Object.Instantiate<ItemUI>(singlePrefab);
                        itemInfoUi.gameObject.SetActive(true);
                        itemInfoUi.transform.parent = itemPoint.transform;
                        itemInfoUi.transform.localScale = Vector3.one;
                        itemInfoUi.transform.localPosition = Vector3.zero;
                        itemInfoUi.FillInfo(equipInfo);
                        itemCollection.Add(itemInfoUi);
                    }
                    else
                    {
                        itemCollection[i].gameObject.SetActive(true);
                        itemCollection[i].FillInfo(equipInfo);
                    }
                }
                // Reposition lays out the grid after icons were shown or added.
                itemPoint.Reposition();
            }
        }
        else
        {
            Debug.LogError("数据为空");
        }
    }
    /// <summary>
    /// Same steps as the treasure overload, for limit-summon reward records.
    /// </summary>
    public void SetData(st.net.NetBase.limit_summon_rank_reward_des _info)
    {
        for (int j = 0; j < itemCollection.Count; j++)
        {
            itemCollection[j].gameObject.SetActive(false);
        }
        if (_info != null)
        {
            if (desLab != null)
            {
                desLab.text = _info.desc;
            }
            if (itemPoint != null)
            {
                for (int i = 0; i < _info.items.Count; i++)
                {
                    EquipmentInfo equipInfo = new EquipmentInfo((int)_info.items[i].item_id,
                        (int)_info.items[i].item_num,
                        EquipmentBelongTo.PREVIEW,
                        (int)_info.items[i].item_lev);
                    if (itemCollection.Count <= i)
                    {
                        ItemUI itemInfoUi = Object.Instantiate<ItemUI>(singlePrefab);
                        itemInfoUi.gameObject.SetActive(true);
                        itemInfoUi.transform.parent = itemPoint.transform;
                        itemInfoUi.transform.localScale = Vector3.one;
                        itemInfoUi.transform.localPosition = Vector3.zero;
                        itemInfoUi.FillInfo(equipInfo);
                        itemCollection.Add(itemInfoUi);
                    }
                    else
                    {
                        itemCollection[i].gameObject.SetActive(true);
                        itemCollection[i].FillInfo(equipInfo);
                    }
                }
                itemPoint.Reposition();
            }
        }
        else
        {
            Debug.LogError("数据为空");
        }
    }
}
