/*
 * Shows one cumulative-spend threshold entry: the required diamond amount, the player's running
 * total, a row of reward icons, and one of three claim buttons picked by the entry's state.
 * SetData is called again on each refresh, so the labels, the visible button and the click handler
 * are rewritten every time. Reward icons are created once per reward index and then kept. Clicking
 * the claimable button sends a claim request for this entry unless the bag is full.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 充值累计消费item
/// </summary>
public class ChargeBuyItemUI : MonoBehaviour
{
    /// <summary>  领取按钮 </summary>
    public GameObject accptctBtn;
    /// <summary> 不可领取按钮 </summary>
    public GameObject noAccptctBtn;
    /// <summary> 可领取按钮 </summary>
    public GameObject canAccptctBtn;
    /// <summary> 钻石数量 </summary>
    public UILabel diamonNum;
    /// <summary> 总消费钻石数量 </summary>
    public UILabel allrepeatDiamond;
    /// <summary> 消费钻石数量 </summary>
    public UILabel rechargeDiamond;
    /// <summary> 物品列表 </summary>
    public UIGrid itemGrid;

    /// <summary>
    /// Reward icons keyed by their position in the entry's item list. An icon is created and filled
    /// only the first time its index is seen. An index that already has one keeps that icon as it
    /// is.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    /// <summary> 奖励列表 </summary>
    private List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    public UIScrollView ScrollView;
    /// <summary>
    /// _info is one threshold entry and info holds the totals for the whole activity. A null _info
    /// leaves the row untouched.
    /// </summary>
    public void SetData(st.net.NetBase.acc_cost_des _info, RepeatBuyInfo info)
    {
        if (_info != null)
        {
            if (diamonNum != null)
            {
                diamonNum.text = _info.need_cost.ToString();
            }
            if (rechargeDiamond != null)
            {
                // Shown as a divisor after the running total. For example, need_cost 500 gives
                // "/500".
                rechargeDiamond.text = "/" + _info.need_cost;
            }


            if (allrepeatDiamond != null)
            {
                allrepeatDiamond.text = info.TotleDiamon.ToString();

            }


            // Rebuilt on every call as preview items, with the network ids, counts and levels cast
            // to int.
            rewardList.Clear();
            for (int i = 0; i < _info.items.Count; i++)
            {
                rewardList.Add(new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.items[i].item_lev));
            }

            for (int i = 0; i < rewardList.Count; i++)
            {
                EquipmentInfo _eqInfo = rewardList[i];

                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI itemUI = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    itemUI.FillInfo(_eqInfo);
                    itemsItemUI.Add(i, itemUI);
                }
                if (itemGrid != null)
                {
                    itemGrid.Reposition();
                }

                if (ScrollView != null)
                {
                    ScrollView.SetDragAmount(0.01f, 0.01f, false);
                }
            }

            // State 0 shows only canAccptctBtn, 1 shows only noAccptctBtn, and 2 shows only
            // accptctBtn. Any other value leaves the buttons as they were.
            if (_info.state == 0)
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

            if (_info.state == 1)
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

            if (_info.state == 2)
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


            // Replaced on every SetData, so the handler captures the latest _info. The request
            // carries the entry id and its reward count. When the bag is full it shows client
            // message 502 instead.
            UIEventListener.Get(canAccptctBtn.gameObject).onClick = delegate(GameObject x) 
            {
                //因为一条协议有一个具体项，根据具体项传给服务端请求领取
                if (!GameCenter.inventoryMng.IsBagFull)
                {
                    GameCenter.rechargeRewardMng.C2S_RequestBuyRepeatReward((int)_info.id, _info.items.Count);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(502);
                }
            };
        }
    }
}
