/*
 * Displays one single-charge reward row: a capped charge count, the reward items, and one of three
 * button states. A click on the receive button sends a claim request. SetData rebuilds the reward
 * list from the description on every call, but adds item views only for indexes not yet in its
 * cache.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class ChargeSingleItemUI : MonoBehaviour
{
    public UILabel buyTimeNum;
    public GameObject receiveBtn;
    public GameObject hasBtn;
    public GameObject noAccptBtn;

    public UILabel numLable;
    public UIGrid itemGrid;
    public UIScrollView ScrollView;
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    protected SingleRechargeInfo curSingleRechargeInfo { get { return GameCenter.rechargeRewardMng.CurSingleRechargeInfo; } }

    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public void SetData(single_recharge_des _info)
    {
        if (_info != null)
        {
            if (numLable != null)
            {
                numLable.text = "[b]" + _info.type;
            }
            if (buyTimeNum != null)
            {
                // The count is capped at max_times: with charge_times 5 and max_times 3 the label
                // reads 3/3.
                buyTimeNum.text = "[b]" + (_info.charge_times > _info.max_times ? _info.max_times : _info.charge_times) + "/" + _info.max_times;
            }

            // With charge 2, pick 1 and max 3, receive is shown. With pick 3 and max 3 (charge at
            // least 3), hasBtn is shown. With charge 1, pick 1 and max 3, noAccptBtn is shown.
            if (receiveBtn != null)
            {
                receiveBtn.SetActive((_info.charge_times > _info.pick_times) && (_info.pick_times < _info.max_times));
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive((_info.charge_times >= _info.pick_times) && (_info.pick_times == _info.max_times));
            }
            if (noAccptBtn != null)
            {
                noAccptBtn.SetActive((_info.charge_times <= _info.pick_times) && (_info.pick_times < _info.max_times));
            }


            //===============================
            rewardList.Clear();
            for (int i = 0; i < _info.items.Count; i++)
            {
                // Each reward becomes a preview EquipmentInfo, with id, count and level cast to
                // int.
                rewardList.Add(new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW,(int)_info.items[i].item_lev));
            }

            for (int i = 0; i < rewardList.Count; i++)
            {
                EquipmentInfo itemInfo = rewardList[i];
                // Only missing indexes get a view and FillInfo; existing views keep the info they
                // were first filled with.
                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI itemUI = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    itemUI.FillInfo(itemInfo);
                    itemsItemUI.Add(i, itemUI);
                }
                // Grid layout and the drag reset run inside the loop, once per reward.
                if (itemGrid != null)
                {
                    itemGrid.Reposition();
                }
                if (ScrollView != null)
                {
                    ScrollView.SetDragAmount(0.01f, 0.01f, false);
                }
            }
            // The handler is replaced on every SetData, so a click claims with this call's _info
            // id and the current contents of rewardList.
            UIEventListener.Get(receiveBtn.gameObject).onClick = x =>
            {
                // With a full bag no request is sent, and client message 502 is shown instead.
                if (!GameCenter.inventoryMng.IsBagFull)
                {
                    GameCenter.rechargeRewardMng.C2S_RequestReceiveSingleReward((int)_info.id, rewardList);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(502);
                }
            };
        }
    }

    /// <summary>
    /// Looks up keys 0 to Count-1, which matches the contiguous keys SetData adds.
    /// </summary>
    void HideItems()
    {
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                itemsItemUI[i].gameObject.SetActive(false);
            }
        }
    }
}
