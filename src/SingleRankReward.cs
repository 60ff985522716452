/*
 * Draws one reward row: a title and a grid of item icons. Three setters fill it from a season,
 * daily or limited arena reward config and differ only in which fields they read. itemColl pools
 * the icons across calls, and CreatNew clones this row under a parent so a list of rows can be
 * built from one template.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SingleRankReward : MonoBehaviour
{
    public UILabel titleDes;
    public UIGrid point;
    protected List<ItemUI> itemColl = new List<ItemUI>();
    protected List<ItemValue> list = new List<ItemValue>();

    public void SetData(ArenaSeasonRewardsRef _data)
    {
        // With no grid assigned, only the title is set.
        if (titleDes != null)
        {
            titleDes.text = _data.ranknumDes;
        }
        if (point != null)
        {
            // Every pooled icon is hidden first, then icon i is reused or created for reward i, so
            // a row going from 4 rewards to 2 keeps two icons hidden.
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            list = _data.listReward;
            for (int i = 0; i < list.Count; i++)
            {
                if (itemColl.Count <= i)
                {
                    ItemUI itemUI = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one);
                    itemColl.Add(itemUI);
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo(list[i].eid, list[i].count, EquipmentBelongTo.PREVIEW, 0));
            }
        }
    }

    /// <summary>
    /// Same steps as SetData, with the title from des and the items from rewardItem.
    /// </summary>
    public void SetEveryDayData(ArenaEverydayRewardRef _data)
    {
        if (titleDes != null)
        {
            titleDes.text = _data.des;
        }
        if (point != null)
        {
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            list = _data.rewardItem;
            for (int i = 0; i < list.Count; i++)
            {
                if (itemColl.Count <= i)
                {
                    ItemUI itemUI = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one);
                    itemColl.Add(itemUI);
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo(list[i].eid, list[i].count, EquipmentBelongTo.PREVIEW, 0));
            }
        }
    }

    /// <summary>
    /// Same steps again, for the limited-reward config's des and rewardItem.
    /// </summary>
    public void SetLimitData(ArenaLimitRewardRef _data)
    {
        if (titleDes != null)
        {
            titleDes.text = _data.des;
        }
        if (point != null)
        {
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            list = _data.rewardItem;
            for (int i = 0; i < list.Count; i++)
            {
                if (itemColl.Count <= i)
                {
                    ItemUI itemUI = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one);
                    itemColl.Add(itemUI);
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo(list[i].eid, list[i].count, EquipmentBelongTo.PREVIEW, 0));
            }
        }
    }

    public SingleRankReward CreatNew(Transform _parent)
    {
        // The clone is placed at the parent's local origin with unit scale.
        SingleRankReward Sr = GameObject.Instantiate(this) as SingleRankReward;
        Sr.transform.parent = _parent;
        Sr.transform.localPosition = Vector3.zero;
        Sr.transform.localScale = Vector3.one;
        return Sr;
    }
}
