/*
 * Shows one cumulative-recharge reward tier: the diamond threshold, the accumulated diamonds, a
 * row of reward icons, and one of three claim buttons chosen by the tier's state. The owning
 * window calls SetData with a tier record. SetData fills the labels, rebuilds the reward list from
 * the record's products, creates an icon for each position not yet held in itemsItemUI, and
 * rebinds the claim click. The click sends a claim request with the tier's threshold and product
 * count, unless the bag is full.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class ChargeRepeatItemUI : MonoBehaviour
{
    public GameObject accptctBtn;
    public GameObject noAccptctBtn;
    public GameObject canAccptctBtn;
    public UILabel diamonNum;          //领取需要钻石数量
    public UILabel allrepeatDiamond;   //累积充值钻石数量
    public UILabel rechargeDiamond;    //钻石数量
    public UIGrid itemGrid;
    public UIScrollView ScrollView;
    /// <summary>
    /// Icon slots keyed by reward position. An entry is created once and kept across later SetData
    /// calls.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Scratch list, cleared and rebuilt from the tier's products on each SetData call.
    /// </summary>
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public void SetData(acc_recharge_des _info,RepeatRechargeInfo info)
    {
        // A null _info leaves every widget as it was.
        if (_info != null)
        {
            if (diamonNum != null)
            {
                diamonNum.text = _info.need_diamond.ToString();
            }


            if (rechargeDiamond != null)
            {
                // Paired with allrepeatDiamond: for example, recharge_diamond 300 and need_diamond
                // 500 give "300" and "/500".
                rechargeDiamond.text = "/" + _info.need_diamond;
            }
            if (allrepeatDiamond != null)
            {
                allrepeatDiamond.text = _info.recharge_diamond.ToString();
            }
            rewardList.Clear();
            for (int i = 0; i < _info.products.Count; i++)
            {
                // Each product becomes one entry in product order, so reward i matches product i
                // and icon slot i.
                rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.products[i].item_lev));
            }
            for (int i = 0; i < rewardList.Count; ++i)
            {
                EquipmentInfo _item = rewardList[i];
                if (!itemsItemUI.ContainsKey(i))
                {

                    // Only positions without a slot get a new icon, parented under itemGrid.
                    ItemUI item = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(_item);
                    itemsItemUI.Add(i, item);
                }
                if (itemGrid != null)
                {
                    // Repositioning and the drag reset run once per reward inside the loop. After
                    // the last pass the grid is laid out and the scroll view is set near its
                    // start.
                    itemGrid.Reposition();
                }
                if (ScrollView != null)
                {
                    ScrollView.SetDragAmount(0.01f, 0.01f, false);
                }
            }

            // State picks one button: 0 (unclaimed) shows canAccptctBtn, 1 (not claimable) shows
            // noAccptctBtn, and 2 (claimed) shows accptctBtn. Any other value leaves the buttons
            // as they were.
            if (_info.state == 0)//未领取
            {
                if (canAccptctBtn != null)
                {
                    canAccptctBtn.gameObject.SetActive(true);
                }

                if (accptctBtn != null)
                {
                    accptctBtn.gameObject.SetActive(false);
                }


                if (noAccptctBtn != null)
                {
                    noAccptctBtn.gameObject.SetActive(false);
                }
            }
            else if (_info.state == 1)//不可领取
            {
                if (canAccptctBtn != null)
                {
                    canAccptctBtn.gameObject.SetActive(false);
                }

                if (accptctBtn != null)
                {
                    accptctBtn.gameObject.SetActive(false);
                }


                if (noAccptctBtn != null)
                {
                    noAccptctBtn.gameObject.SetActive(true);
                }
            }
            else if (_info.state == 2)//已领取
            {
                if (canAccptctBtn != null)
                {
                    canAccptctBtn.gameObject.SetActive(false);
                }

                if (accptctBtn != null)
                {
                    accptctBtn.gameObject.SetActive(true);
                }


                if (noAccptctBtn != null)
                {
                    noAccptctBtn.gameObject.SetActive(false);
                }
            }


            // Assigning onClick replaces any earlier handler, so repeated SetData calls leave a
            // single handler that captures the latest _info.
            UIEventListener.Get(canAccptctBtn.gameObject).onClick = delegate(GameObject x)
            {
                // With a full bag no request is sent, and client message 502 is shown instead.
                if (!GameCenter.inventoryMng.IsBagFull)
                {
                    GameCenter.rechargeRewardMng.C2S_RequestReceiveRepeatReward((int)_info.need_diamond, _info.products.Count);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(502);
                }
            };
        }
    }
}
