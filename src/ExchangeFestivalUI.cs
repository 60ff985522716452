/*
 * Fills one festival login reward row from an acc_login_des entry. It shows the required and
 * current login days, picks one of three button states by the fetched value, and lays out a grid
 * of preview item icons. Clicking the receive button sends the claim request for this entry's id
 * with the reward list, unless the bag is full.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class ExchangeFestivalUI : MonoBehaviour {

    public UILabel canEnterDays;            //能领取的天数
    public UILabel canGetDays;              //领取天数
    public UILabel enterDays;              //登录天数
    public UIGrid itemGrid;

    public GameObject noReceiveBtn;
    public GameObject receiveBtn;
    public GameObject hasReceiveBtn;
    public UIScrollView ScrollView;
    /// <summary>
    /// Item icons are kept by index so that a later call reuses an icon instead of creating
    /// another.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    private List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    #region Refresh

    public void SetDataFestival(acc_login_des _info, int _curDays)
    {
        if (_info != null)
        {
            if (canEnterDays != null)
            {
                canEnterDays.text = _info.days.ToString();
            }
            if (enterDays != null)
            {
                enterDays.text = _curDays.ToString();
            }
            if (canGetDays != null)
            {
                // The leading slash makes the two labels read as current over required, such as 3
                // and /7.
                canGetDays.text = "/"+_info.days;
            }
            // A fetched value of 2 shows only hasReceiveBtn, 0 shows only receiveBtn, and 1 shows
            // only noReceiveBtn; any other value leaves the three buttons as they were.
            if (_info.fetched== 2)
            {
                if (hasReceiveBtn != null)
                {
                    hasReceiveBtn.SetActive(true);
                }
                if (noReceiveBtn != null)
                {
                    noReceiveBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
            }
            else if (_info.fetched == 0)
            {
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasReceiveBtn != null)
                {
                    hasReceiveBtn.SetActive(false);
                }
                if (noReceiveBtn != null)
                {
                    noReceiveBtn.SetActive(false);
                }
            }
            else if (_info.fetched == 1)
            {
                if (noReceiveBtn != null)
                {
                    noReceiveBtn.SetActive(true);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasReceiveBtn != null)
                {
                    hasReceiveBtn.SetActive(false);
                }
            }
            // The list is rebuilt as PREVIEW equipment from each item's id, count and level, each
            // cast from the message to int.
            rewardList.Clear();
            for (int i = 0; i < _info.items.Count; i++) {
                rewardList.Add(new EquipmentInfo((int)_info.items[i].item_id,
                                                (int)_info.items[i].item_num,
                                                EquipmentBelongTo.PREVIEW,
                                                (int)_info.items[i].item_lev));
            }
            for (int i = 0; i < rewardList.Count; i++)
            {
                EquipmentInfo tempInfo = rewardList[i];
                // Only an index without an icon gets a new, filled one; an icon already there is
                // kept unchanged.
                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI tempItemUI = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one);
                    tempItemUI.FillInfo(tempInfo);
                    itemsItemUI.Add(i, tempItemUI);
                }
                if (itemGrid != null)
                {
                    itemGrid.Reposition();
                }
                if (ScrollView != null)
                {
                    // The Reposition and the scroll reset sit inside the loop, so they run once
                    // per reward item.
                    ScrollView.SetDragAmount(0.01f, 0.01f, false);
                }
            }
            if (receiveBtn != null)
            {
                // Assigning onClick replaces any handler from a previous call, so one click sends
                // one request, using the _info of the latest call. rewardList is the shared field,
                // so it is read at click time.
                UIEventListener.Get(receiveBtn.gameObject).onClick = mm => {
                    if (!GameCenter.inventoryMng.IsBagFull)
                    {
                        GameCenter.rechargeRewardMng.C2S_RequestReceiveFestivalReward((int)_info.id, rewardList);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(502);
                    }
                };
            }
        }
    }

    #endregion
}
