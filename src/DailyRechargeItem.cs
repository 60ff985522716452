/*
 * One row of the daily recharge list. It shows a diamond threshold, this row's recharged amount
 * against it, the reward icons and a claim state, with a button that asks the server for the
 * reward. The window clones the row through CreateNew and refills it through SetData, which reuses
 * a pool of item icons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 每日充值单条显示
/// </summary>
public class DailyRechargeItem : MonoBehaviour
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
    /// The info argument is unused. The prefab is cloned under the given parent with position and
    /// scale reset, then activated.
    /// </summary>
    public DailyRechargeItem CreateNew(daily_acc_recharge_des _info, Transform _parent)
    {
        GameObject go = Instantiate(this.gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.gameObject.SetActive(true);
        return go.GetComponent<DailyRechargeItem>();
    }
    public void SetData(daily_acc_recharge_des _info)
    {
        // Hides all pooled icons, so rows with fewer rewards than before show only their own.
        HideAll();
        if (titleLab != null)
        {
            titleLab.text = _info.need_diamond.ToString();
        }
        if (countLab != null)
        {
            // Progress comes from the entry itself, not a shared total. For example, 300 diamonds
            // recharged toward a 500 threshold shows 300/500.
            countLab.text = _info.recharge_diamond + "/" + _info.need_diamond;
        }
        rewardcollection.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardcollection.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.products[i].item_lev));
        }
        for (int i = 0; i < rewardcollection.Count; i++)
        {
            EquipmentInfo ueiQ = rewardcollection[i];
            // New icons are made only past the pool's end; existing ones are shown and refilled.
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
        // State 0 shows getBtn, 1 shows unGetObj and 2 shows finishedGetObj. Other values change
        // none of them.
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
        // Set on every SetData so it always uses the latest entry. The request is keyed by the
        // diamond threshold rather than an id and carries the reward count. When the bag is full
        // it is skipped and a client message is shown.
        UIEventListener.Get(getBtn.gameObject).onClick = delegate
                {
                    if (!GameCenter.inventoryMng.IsBagFull)
                    {
                        GameCenter.rechargeRewardMng.C2S_RequestReceiveRepeatDailyReward((int)_info.need_diamond, _info.products.Count);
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
