/*
 * Draws one row of a cumulative recharge or spend gift list: a threshold label, a grid of reward
 * icons and one of three buttons (go, receive, already taken). All four setters repeat the same
 * steps. Each writes the threshold into a text template, compares the player's total with it to
 * choose a button, rebuilds rewardList from the message's products, refills the pooled icons and
 * rebinds the click handlers. The recharge setters use template 14 and send the go button to the
 * recharge page. The spend setters use template 15 and leave the go button's handler as it was.
 * The receive handler sends the row's type, its threshold and rewardList.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeGiftItemUI : MonoBehaviour
{

    public UILabel diamondNum;

    public GameObject goBtn;

    public GameObject receiveBtn;

    public GameObject hasBtn;

    public UIGrid itemGrid;

    /// <summary>
    /// Keys are added only in order from 0, which HideItems relies on when it reads itemsItemUI[i]
    /// for each i below Count.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    /// <summary>
    /// Rebuilt on every setter call; the receive handlers read this field when clicked, so they
    /// send whatever list the latest call built.
    /// </summary>
    private List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    protected GiftRechargeInfo curGiftRechargeInfo { get { return GameCenter.rechargeRewardMng.CurGiftRechargeInfo; } }

    /// <summary>
    /// 累积充值
    /// </summary>
    public void DayChargeSetData(st.net.NetBase.gift_des _info,int _dayCharge)
    {
        if(diamondNum != null)
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(14);
            if (textRef != null)
            {
                // "[b]" turns on bold markup; for example starNum 500 puts "500" at #0# in
                // template 14. If the template is missing, the label keeps its old text.
                diamondNum.text = "[b]"+ textRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }          
        }
        // At or above the threshold, picked 0 shows the receive button and picked 1 shows the
        // taken marker, while any other picked value leaves all three buttons as the last call set
        // them. Below it, for example a total of 300 against starNum 500, only the go button
        // shows.
        if(_dayCharge >= _info.starNum)
        {
            if(_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if(_info.picked == 1)
            {
                if(goBtn!=null)
                {
                    goBtn.SetActive(false);
                }
                if(receiveBtn!=null)
                {
                    receiveBtn.SetActive(false);
                }
                if(hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if(goBtn!=null)
            {
                goBtn.SetActive(true);
            }
            if(receiveBtn!=null)
            {
                receiveBtn.SetActive(false);
            }
            if(hasBtn !=  null)
            {
                hasBtn.SetActive(false);
            }
        }
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count;i++)
        {
            // This setter builds preview items from id and count only; the other three setters
            // also pass item_lev.
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        // Hiding every pooled icon first means that when the list shrinks, for example from 4
        // rewards to 2, icons 2 and 3 stay hidden.
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo _itemInfo = rewardList[i];
            // Icons are keyed by position, created on first use and refilled on every call; icons
            // beyond the current list stay hidden.
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
                itemsItemUI.Add(i, item);
            }
            itemsItemUI[i].FillInfo(_itemInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                // Reposition runs after each icon inside the loop; with no products the grid is
                // not repositioned.
                itemGrid.Reposition();
            }
        }

        // Assigning with = replaces any earlier handler, so only the latest closure over this
        // call's _info is kept. The go handler hides the gift window, records it as the window to
        // return to, and then opens the recharge page.
        UIEventListener.Get(goBtn.gameObject).onClick = delegate (GameObject x)
        {
            GameCenter.uIMng.HideGUI(GUIType.CHARGEGIFTWND);
            InventoryUtility.SetNextWndType(GUIType.CHARGEGIFTWND, SubGUIType.NONE);
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
        };
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate (GameObject x)
        {
            // _info is captured per call, but rewardList is the shared field, so a later setter
            // call changes what this handler sends.
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type,(int)_info.starNum,rewardList);
        };
    }
    
    /// <summary>
    /// 累积消费
    /// </summary>
    public void DaySpendSetData(st.net.NetBase.gift_des _info,int _daySpend)
    {
        if (diamondNum != null)
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(15);
            if (textRef != null)
            {
                diamondNum.text = "[b]"+ textRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }
        // Same choice as the recharge setters, except that below the threshold the go button is
        // hidden too, so the row shows no button.
        if (_daySpend >= _info.starNum)
        {
            if (_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if(_info.picked == 1)
            {
                if(goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if(receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if(hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(false);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            // Unlike DayChargeSetData, the item level from the message is passed on.
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.products[i].item_lev));
        }
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo _itemInfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one,true);
                itemsItemUI.Add(i, item);
            }
            itemsItemUI[i].FillInfo(_itemInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // Only the receive handler is bound here; goBtn keeps whatever handler an earlier recharge
        // setter call gave it.
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate (GameObject x)
        {
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum,rewardList);
        };
    }

    /// <summary>
    /// 全部充值
    /// </summary>
    public void AllChargeSetData(st.net.NetBase.gift_des _info,int _allCharge)
    {
        if (diamondNum != null)
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(14);
            if (textRef != null)
            {
                diamondNum.text = "[b]"+ textRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }
        // Same button logic as DayChargeSetData, including showing the go button below the
        // threshold.
        if(_allCharge >= _info.starNum)
        {
            if(_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if(_info.picked == 1)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(true);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.products[i].item_lev));
        }
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo _itemInfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one,true);
                itemsItemUI.Add(i, item);
            }
            itemsItemUI[i].FillInfo(_itemInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // Same go-button behaviour as DayChargeSetData: hide this window, record it as the return
        // target, then open the recharge page.
        UIEventListener.Get(goBtn.gameObject).onClick = delegate (GameObject x)
        {
            GameCenter.uIMng.HideGUI(GUIType.CHARGEGIFTWND);
            InventoryUtility.SetNextWndType(GUIType.CHARGEGIFTWND, SubGUIType.NONE);
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
        };
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate (GameObject x)
        {
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum,rewardList);
        };
    }

    /// <summary>
    /// 全部消费
    /// </summary>
    public void AllSpendSetData(st.net.NetBase.gift_des _info, int _allSpend)
    {
        if (diamondNum != null)
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(15);
            if (textRef != null)
            {
                diamondNum.text = "[b]"+ textRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }
        // Below the threshold all three buttons are hidden, as in DaySpendSetData.
        if (_allSpend >= _info.starNum)
        {
            if (_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if(_info.picked == 1)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(false);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.products[i].item_lev));
        }
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo _itemInfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one,true);
                itemsItemUI.Add(i, item);
            }
            itemsItemUI[i].FillInfo(_itemInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }
        
        // As in DaySpendSetData, the go button gets no handler from this setter.
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate (GameObject x)
        {
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum,rewardList);
        };
    }

    void HideItems()
    {
        // Uses each position as a dictionary key, which holds only because keys are always added
        // in order from 0; entries that compare equal to null are skipped.
        for (int i = 0; i < itemsItemUI.Count; ++i)
        {
            if (itemsItemUI[i] != null)
            {
                itemsItemUI[i].gameObject.SetActive(false);
            }
        }
    }
}
