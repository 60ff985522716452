/*
 * One row of the daily cumulative spending list. It shows a spend threshold, the player's total
 * against it, the reward icons and a claim state, and sends the claim request when its button is
 * clicked. The window clones the row with CreateNew and refills it through SetData, which reuses
 * its own pool of item icons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 每日累计消费物品单条显示
/// </summary>
public class DailyChargeBuyItemUI : MonoBehaviour
{
    public UILabel titleLab;
    public UILabel countLab;
    public UIGrid parentpoint;
    public UIButton getBtn;
    public GameObject unGetObj;
    public GameObject finishedGetObj;
    protected List<ItemUI> itemcollection = new List<ItemUI>();
    protected List<EquipmentInfo> rewardcollection = new List<EquipmentInfo>();
    /// <summary>
    /// The info argument is not read. The clone is parented, reset to zero position and unit scale,
    /// and activated.
    /// </summary>
    public DailyChargeBuyItemUI CreateNew(daily_acc_cost_des _info, Transform _parent)
    {
        GameObject go = Instantiate(this.gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.gameObject.SetActive(true);
        return go.GetComponent<DailyChargeBuyItemUI>();
    }
    public void SetData(daily_acc_cost_des _info)
    {
        // Pooled icons are hidden first, so a row with fewer rewards than last time shows only its
        // own.
        HideAll();
        if (titleLab != null)
        {
            titleLab.text = _info.need_cost.ToString();
        }
        if (countLab != null)
        {
            // The left side is the overall total from the manager, so every row shows the same
            // current total against its own threshold.
            countLab.text = GameCenter.rechargeRewardMng.CurRepeatBuyDailyInfo.TotleDiamon + "/" + _info.need_cost;
        }
        rewardcollection.Clear();
        for (int i = 0; i < _info.items.Count; i++)
        {
            rewardcollection.Add(new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.items[i].item_lev));
        }
        for (int i = 0; i < rewardcollection.Count; i++)
        {
            EquipmentInfo ueiQ = rewardcollection[i];
            // Creates an icon only when the pool has none at this index; later calls refill the
            // existing ones.
            if (itemcollection.Count <= i)
            {
                ItemUI itemuiQ = ItemUI.CreatNew(parentpoint.transform, Vector3.zero, Vector3.one, true);
                itemuiQ.gameObject.SetActive(true);
                itemuiQ.FillInfo(ueiQ);
                itemcollection.Add(itemuiQ);
            }
            else
            {
                itemcollection[i].gameObject.SetActive(true);
                itemcollection[i].FillInfo(ueiQ);
            }
        }
        if (parentpoint != null)
        {
            parentpoint.Reposition();
        }
        // State 0 shows getBtn, 1 shows unGetObj and 2 shows finishedGetObj. Any other value
        // leaves all three as they were.
        if (_info.state == 0)
        {
            if (getBtn != null)
            {
                getBtn.gameObject.SetActive(true);
            }
            if (finishedGetObj != null)
            {
                finishedGetObj.gameObject.SetActive(false);
            }
            if (unGetObj != null)
            {
                unGetObj.gameObject.SetActive(false);
            }
        }
        else if (_info.state == 1)
        {
            if (getBtn != null)
            {
                getBtn.gameObject.SetActive(false);
            }
            if (finishedGetObj != null)
            {
                finishedGetObj.gameObject.SetActive(false);
            }
            if (unGetObj != null)
            {
                unGetObj.gameObject.SetActive(true);
            }
        }
        else if (_info.state == 2)
        {
            if (getBtn != null)
            {
                getBtn.gameObject.SetActive(false);
            }
            if (finishedGetObj != null)
            {
                finishedGetObj.gameObject.SetActive(true);
            }
            if (unGetObj != null)
            {
                unGetObj.gameObject.SetActive(false);
            }
        }
        // Reassigned on every SetData so the handler captures the current entry. A full bag blocks
        // the request and shows a client message instead; otherwise it sends the entry's id and
        // its reward count.
        UIEventListener.Get(getBtn.gameObject).onClick = delegate
                {
                    if (!GameCenter.inventoryMng.IsBagFull)
                    {
                        GameCenter.rechargeRewardMng.C2S_RequestBuyRepeatDailyReward((int)_info.id, _info.items.Count);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(502);
                    }
                };
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    private void HideAll()
    {
        for (int i = 0; i < itemcollection.Count; i++)
        {
            itemcollection[i].gameObject.SetActive(false);
        }
    }
}
