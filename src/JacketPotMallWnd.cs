/*
 * Runs a mall window that lists store cells, shows the selected cell's details and price, and buys
 * or refreshes through mallMng. Opening asks the server for the current mall data. The
 * OnRefreshMallEvent handler, RefreshMallList, rebuilds the cell list and sends OnClick to a cell;
 * cells receive SetBuy as their callback, and SetBuy fills the detail panel and calls
 * RefreshBuyNum to work out the purchase cap. AddBuyNum and ReduceBuyNum change the quantity
 * within that cap. SureBuy checks limits, funds, VIP level and bag space before a confirmation
 * dialog sends the buy request. The fields storeInfo, storeRef, curMallRef, whichOne, buyNum and
 * maxNum carry this selection state between the calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class JacketPotMallWnd : GUIBase
{
    public UIGrid uiFather;
    public UILabel nameLab;
    public UILabel itemDesLab;
    public UILabel qualityLab;
    public UILabel buyNumLab;
    public UILabel totalPrizeLab;
    public UILabel oriPriceLab;
    public UISprite oricostIcon;
    public UILabel discountLab;
    public UISprite discountIcon;
    public UISprite buyTypeSpr;
    public UIButton confirmBtn;
    public UIExGrid itemFather;
    public GameObject[] beanSprBg = new GameObject[5];
    public GameObject[] beanSpr = new GameObject[5];
    public UITexture modelTexture;
    public UIButton advLeftBtn;
    public UIButton advRightBtn;
    public UIButton advBuyBtn;
    public UILabel advDesLab;
    public UISprite advCostSpr;
    public UILabel advCostNum;
    public UIExGrid advUiFather;
    protected ItemUI advItem;

    public UIButton refreshBtn;
    public GameObject refreshObj;
    public UILabel nextRefreshTime;
    public GameObject stopSellLab;
    public UILabel stopLeftTime;

    public UIScrollView scrollView;
    public UILabel timesLab;
    public GameObject label;
    public UILabel allSoldLab;
    public UILabel noLimitLab;
    public GameObject honorObj;
    public UILabel honorLabel;
    public UILabel jackpotLabel;
    public GameObject jackpotObj;

    protected MallType curWndType;
    protected ItemUI confirmItem;
    protected int buyNum = 1;
    /// <summary>
    /// Index in allItems of the selected cell, or -1 when nothing is selected. RefreshMallList uses
    /// it to reselect the same slot after a refresh.
    /// </summary>
    protected int whichOne = -1;
    /// <summary>
    /// Cells are keyed by their position among the shown cells (0, 1, 2, ...), not by store cell
    /// id. Entries are reused across refreshes and never removed.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();
    protected st.net.NetBase.store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    /// <summary>
    /// Set by RefreshBuyNum to the remaining purchase count for limited cells, or to the affordable
    /// count otherwise.
    /// </summary>
    protected int maxNum;//商店最大购买量

    /// <summary>
    /// Amount of the cost currency the player holds, cached by RefreshBuyNum and read by
    /// AffordableNum.
    /// </summary>
    protected ulong resourceNum;

    protected int curSelect;
    public GameObject onlyOne;
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        // Sets this window to the jackpot mall at creation. The refresh request, the event filter
        // and the price lookups all use curWndType.
        UpdataMallType(MallType.JACKPOT);

        if (refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The first argument selects the request kind; ClickRefresh sends the same call with a
        // different value.
        GameCenter.mallMng.C2S_AskRefresh(2007, (int)curWndType);
        scrollView.ResetPosition();
        // The drag amount is set only when the content overflows vertically.
        if (scrollView.shouldMoveVertically)
        {
            scrollView.SetDragAmount(0.03f, 0.001f, false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();



    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Bound while shown so that each mall refresh from mallMng reaches RefreshMallList.
            // Calling with false removes the same handlers.
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            // While the window is bound, any base attribute update refreshes the honor and jackpot
            // labels from the player's current values.
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshHonor;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshHonor;
        }
    }

    public void UpdataMallType(MallType _type)
    {
        curWndType = _type;
        // Clearing storeInfo and whichOne makes the next RefreshMallList select the first cell
        // rather than a previous one.
        whichOne = -1;
        storeInfo = null;

        if (honorObj != null)
        {
            honorObj.SetActive(curWndType == MallType.HORNORMALL);
        }

        if (jackpotObj != null)
        {
            jackpotObj.SetActive(curWndType == MallType.JACKPOT);
        }
    }

    void RefreshMallList(int mallID)
    {
        // mallMng raises this event for any mall id; ids other than the current window type are
        // ignored.
        if (mallID != (int)curWndType)
        {
            return;
        }
        if (honorLabel != null)
        {
            honorLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurHonor;
        }
        if (jackpotLabel != null)
        {
            jackpotLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurEmblem;
        }
        //刷新基本数据
        MallMngData tempMallData = GameCenter.mallMng.GetMallDicByMallId(((int)curWndType));

        StoreRef tempRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = tempRef;

        #region 下架
        // An offTimeList[0] of 0 hides the stop-sell label. Otherwise its first four values fill
        // the #0# to #3# placeholders of text config 8, so the list must hold at least four
        // entries.
        if (tempRef.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef tempTextRef = ConfigMng.Instance.GetTextReplaceConfigRef(8);
            if (tempTextRef != null)
            {
                stopLeftTime.text = "[b][03f303]" + tempTextRef.textReplace.Replace("#0#", tempRef.offTimeList[0].ToString()).Replace("#1#", tempRef.offTimeList[1].ToString()).Replace("#2#", tempRef.offTimeList[2].ToString()).Replace("#3#", tempRef.offTimeList[3].ToString());
            }
        }
        #endregion

        #region 刷新
        // The refresh area is hidden when autoFreshTimes is 0 or the mall has no refresh cost
        // type. Otherwise nextRefreshTime shows autoFreshTimes as converted by mallMng.ToDateTime.
        if (tempMallData.autoFreshTimes == 0 || curMallRef.refreshCostType == 0)
        {
            if (refreshObj != null)
            {
                refreshObj.SetActive(false);
            }
        }
        else
        {
            if (refreshObj != null)
            {
                refreshObj.SetActive(true);
            }
            if (nextRefreshTime != null)
            {
                nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(tempMallData.autoFreshTimes);
            }
        }
        #endregion
        // Every existing cell is hidden first, so cells left over from a longer earlier list stay
        // hidden after this pass.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        int index = 0;
        for (int i = 0; i < tempMallData.mallCellDic.Count; i++)
        {
            StoreCellRef storeCellRef = ConfigMng.Instance.GetStoreCellRef(((int)tempMallData.mallCellDic[i].config_id));
            // A prof of 0 lets the cell show for any profession; any other value must match the
            // player's. Skipped cells do not advance index, so store cells A (prof 0), B (other
            // prof) and C (prof 0) land in slots 0 and 1.
            if (storeCellRef.prof != 0 && storeCellRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                continue;
            }

            // A new cell is created only when the slot does not exist yet. Existing cells get
            // fresh data and the same SetBuy callback.
            if (!allItems.ContainsKey(index))
            {
                NormalMallItem tempTtem = NormalMallItem.CreateNew(tempMallData.mallCellDic[i], uiFather.transform);
                tempTtem.SetData(tempMallData.mallCellDic[i], tempRef.discountLimit, index, SetBuy);
                allItems.Add(index, tempTtem);
            }
            else
            {
                allItems[index].SetData(tempMallData.mallCellDic[i], tempRef.discountLimit, index, SetBuy);
            }
            allItems[index].gameObject.SetActive(true);

            index++;
        }

        if (uiFather != null)
        {
            uiFather.Reposition();
        }

        // With no earlier selection, the first cell receives OnClick. Otherwise the cell at
        // whichOne receives it again, so the same slot is selected with the updated data.
        if (storeInfo == null)
        {
            if (allItems.Count != 0)
            {
                allItems[0].SendMessage("OnClick", allItems[0]);
            }
        }
        else
        {
            allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
        }
    }

    void SetBuy(st.net.NetBase.store_cell_info info, int _index)
    {
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);
        storeInfo = info;
        // buyNum goes back to 1 only when a different slot is chosen. Reselecting the same slot
        // after a refresh keeps the chosen quantity, which RefreshBuyNum then clamps.
        if (whichOne != _index)
        {
            buyNum = 1;
        }
        whichOne = _index;
        if (storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            EquipmentInfo _buyInfo = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW, 0);
            EquipmentInfo _info = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW, 0);
            nameLab.text = "[b]" + _info.ItemStrColor + _info.ItemName;
            // Turns literal backslash-n sequences in the config text into line breaks.
            string tempDes = _info.Description.Replace("\\n", "\r\n");
            itemDesLab.text = "[b]" + tempDes;
            if (qualityLab != null)
            {
                // For armor and family NO, the profession name is shown, colored red when it
                // differs from the player's profession.
                if (_info.Family == EquipmentFamily.ARMOR || _info.Family == EquipmentFamily.NO)
                {
                    StringBuilder sb = new StringBuilder();
                    if (_info.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        sb.Append(_info.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(_info.NeedProf).name).Append(_info.QualityName).Append(_info.FamilyName);
                    }
                    else
                    {
                        sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(_info.NeedProf).name).Append(_info.QualityName).Append(_info.FamilyName);
                    }
                    qualityLab.text = "[b]" + sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + _info.QualityName + _info.FamilyName;
                }
            }

            buyTypeSpr.spriteName = _buyInfo.IconName;
            int tem1 = storeRef.costNum;
            // Discounted unit price: cost times the cell's discountRate times the mall's
            // discountLimit, divided by 10000 with integer truncation. For example, costNum 100,
            // discountRate 80 and discountLimit 100 give 80. When the result equals costNum, the
            // original-price icon is hidden.
            int tem2 = (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit) / 10000;

            if (tem1 == tem2)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (oriPriceLab != null)
                {
                    oriPriceLab.text = "[b]" + tem1;
                }
                if (oricostIcon != null)
                {
                    oricostIcon.spriteName = _buyInfo.IconName;
                }
            }

            if (discountLab != null)
            {
                discountLab.text = "[b]" + tem2;
            }
            if (discountIcon != null)
            {
                discountIcon.spriteName = _buyInfo.IconName;
            }



            // The confirm item cell is created once and refilled on each selection.
            if (confirmItem == null)
            {
                ItemUI tempItem = ItemUI.CreatNew(itemFather, 1, null);
                confirmItem = tempItem;
            }

            buyNumLab.text = "[b]" + buyNum.ToString();
            totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit) / 10000 * buyNum).ToString();
            confirmItem.FillInfo(_info);
            RefreshBuyNum();

            // Assigning with = replaces any earlier handler, so repeated selections don't stack
            // purchase handlers.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;


        }
    }
    void RefreshBuyNum()
    {
        // When storeRef.Only is set, the onlyOne marker replaces the limit labels. Otherwise a
        // buyLimits of 0 shows the unlimited label.
        if (!storeRef.Only)
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(false);
            }
            if (storeRef.buyLimits == 0)
            {
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(true);
            }
            else
            {
                label.gameObject.SetActive(true);
                // Remaining purchases are buyLimits minus the server's buy_num. At 0, the sold-out
                // label replaces the count.
                if (storeRef.buyLimits - (long)storeInfo.buy_num == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                    // buyNum is clamped to what remains. For example, buyLimits 5 with buy_num 3
                    // leaves 2, so a buyNum of 4 becomes 2 and the total becomes 2 times the unit
                    // price.
                    buyNum = (storeRef.buyLimits - (long)storeInfo.buy_num) < buyNum ? (int)(storeRef.buyLimits - (long)storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + buyNum.ToString();

                    // The total uses the same discounted unit price as the other formulas.
                    totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000) * buyNum).ToString();
                }

            }
        }
        else
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(true);
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(false);
            }

        }
        // Cash-priced cells count the player's diamonds and cash together as available funds.
        if (storeRef.costType == (int)CURRENCYTYPE.CURRENCYTYPE_CASH)
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID((int)(CURRENCYTYPE.CURRENCYTYPE_DIAMOND)) + GameCenter.inventoryMng.GetNumberByID((int)(CURRENCYTYPE.CURRENCYTYPE_CASH));
        }
        else
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID((int)storeRef.costType);
        }
        // For limited cells maxNum follows the remaining purchases, not the funds, so funds for
        // those are checked only through AffordableNum in SureBuy.
        if (storeRef.buyLimits == 0)
        {
            maxNum = AffordableNum();
        }
        else
        {
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
        }
    }

    /// <summary>
    /// 确认购买按钮
    /// </summary>
    /// <param name="go"></param>
    void SureBuy(GameObject go)
    {
        bool canBuy = false;
        if (storeRef != null)
        {
            EquipmentInfo _info = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW, 0);
            // Checks run in this order: limit exhausted, then no funds or quantity over the cap,
            // then authority level, then bag space. Each failure shows a message and stops.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg(124, (content) => { });
                return;
            }
            if (AffordableNum() == 0 || buyNum > maxNum)
            {
                // For diamond or cash costs, the message offers a jump to the charge screen. Other
                // currencies get a message naming the cost item.
                if (storeRef.costType == (int)CURRENCYTYPE.CURRENCYTYPE_DIAMOND || storeRef.costType == (int)CURRENCYTYPE.CURRENCYTYPE_CASH)
                {
                    GameCenter.messageMng.AddClientMsg(137, (content) => { GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP); });
                    return;
                }

                GameCenter.messageMng.AddClientMsg(12, new string[]{
                                _info.ItemName
                            });
                return;
            }
            // Authority types other than NO and VIP leave canBuy false, so nothing is sent.
            switch (storeRef.authorityType)
            {
                case AuthorityType.NO:
                    canBuy = true;
                    break;
                case AuthorityType.VIP:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                    {
                        GameCenter.messageMng.AddClientMsg(205, new string[]{
                                (storeRef.authorityLevel).ToString()
                            });
                    }
                    else
                    {
                        canBuy = true;
                    }
                    break;
            }
            if (canBuy)
            {
                int remainBagNum = (GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum);
                EquipmentInfo EquipmentBuyInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW, 0);
                // Bag slots needed is buyNum divided by the item's stack size, rounded up, so 25
                // items stacking 10 need 3 slots. The purchase is refused here only when the bag
                // reports full and that need exceeds the free slots.
                int needNum = Mathf.CeilToInt((float)buyNum / (float)EquipmentBuyInfo.StackMaxCount);
                if (GameCenter.inventoryMng.IsBagFull && needNum > remainBagNum)
                {
                    GameCenter.messageMng.AddClientMsg(502);
                    return;
                }
                // The confirmation shows the total price label text and the cost name. Only its
                // confirm callback sends the buy request, using the current cell id and buyNum.
                GameCenter.messageMng.AddClientMsg(469, new string[]{
                                totalPrizeLab.text,storeRef.costName,
                            },
                (content) =>
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                },
                (content) =>
                {
                });
            }
        }
    }

    /// <summary>
    /// 刷新界面按钮
    /// </summary>
    /// <param name="go"></param>
    void ClickRefresh(GameObject go)
    {
        // The refresh cost is compared with the player's diamond count. If it is short, the charge
        // prompt appears and nothing is sent.
        if ((uint)curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
        {
            GameCenter.messageMng.AddClientMsg(137, (content) => { GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP); });
            return;
        }
        GameCenter.messageMng.AddClientMsg(136, new string[]{
                                curMallRef.refrshCost.ToString()
                            },
            (content) =>
            {
                GameCenter.mallMng.C2S_AskRefresh(2008, (int)curWndType);
            },
            (content) =>
            {
            });
    }

    public void AddBuyNum()
    {
        // Steps by 10 once buyNum is at least 10 and the jump stays within maxNum, otherwise by 1.
        // With maxNum 25, 10 becomes 20, then 20 becomes 21.
        if (buyNum < maxNum)
        {
            if (buyNum >= 10 && (buyNum + 10) <= maxNum)
            {
                buyNum = buyNum + 10;
            }
            else
            {
                buyNum++;
            }
        }
        else
        {
            // At the cap, buyNum is set to maxNum, or to 1 when maxNum is 0, and a message is
            // shown.
            if (maxNum == 0)
            {
                buyNum = 1;
            }
            else
            {
                buyNum = maxNum;
            }
            GameCenter.messageMng.AddClientMsg(166);
        }
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000) * buyNum).ToString();
    }

    public void ReduceBuyNum()
    {
        // The quantity never drops below 1 through this button.
        if (buyNum <= 1)
        {
            return;
        }
        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000) * buyNum).ToString();
    }

    /// <summary>
    /// Handler for OnBaseUpdate. The arguments are ignored, and both labels are reread from the
    /// player's info.
    /// </summary>
    void RefreshHonor(ActorBaseTag _tag, int _value, bool _state)
    {
        if (honorLabel != null)
        {
            honorLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurHonor;
        }
        if (jackpotLabel != null)
        {
            jackpotLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurEmblem;
        }
    }

    private int AffordableNum()
    {
        // Uses the same discounted unit price as SetBuy, and a price of 0 or less counts as
        // unlimited. Otherwise funds are divided by the price with ulong integer division, so 250
        // funds at a price of 80 allow 3.
        int unitPrice = storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000;
        if (unitPrice <= 0)
        {
            return int.MaxValue;
        }
        return Mathf.FloorToInt(resourceNum / (ulong)unitPrice);
    }
}
