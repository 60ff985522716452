/*
 * Runs the hero mall purchase window. On open it asks the mall manager to refresh this mall. The
 * refresh event rebuilds one reusable NormalMallItem per cell and clicks the first cell, or the
 * one selected before. Selecting a cell through SetBuy fills the detail panel and prices.
 * RefreshBuyNum then derives purchase limits and maxNum, which AddBuyNum, ReduceBuyNum and SureBuy
 * rely on. curMallRef is set only in RefreshMallList, so pricing and the money display need that
 * event first.
 */
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;
using UnityEngine;

/// <summary>
///  商城购买界面
/// </summary>
public class HeroMallWnd : GUIBase
{
    public UIGrid uiFather;
    public UILabel nameLab;
    /// <summary>
    /// 商品描述
    /// </summary>
    public UILabel itemDesLab;
    /// <summary>
    /// 品质品阶
    /// </summary>
    public UILabel qualityLab;
    /// <summary>
    /// 购买数量
    /// </summary>
    public UILabel buyNumLab;

    /// <summary>
    /// 总价
    /// </summary>
    public UILabel totalPrizeLab;

    /// <summary>
    /// 原价
    /// </summary>
    public UILabel oriPriceLab;
    public UISprite oricostIcon;//原价的货币icon
    /// <summary>
    /// 折扣后现价
    /// </summary>
    public UILabel discountLab;
    public UISprite discountIcon;//折扣货币icon
    public UISprite buyTypeSpr;//货币类型
    public UIButton confirmBtn;//确定购买
    public UIExGrid itemFather;//父物品
    public UITexture modelTexture;//模型贴图摇奖物品
    public UIButton advLeftBtn;
    public UIButton advRightBtn;
    public UIButton advBuyBtn;
    public UILabel advDesLab;
    public UISprite advCostSpr;
    public UILabel advCostNum;
    public GameObject[] beanSprBg = new GameObject[5];
    public GameObject[] beanSpr = new GameObject[5];
    
    public UIExGrid advUiFather;
    protected ItemUI advItem;
    public UIButton refreshBtn;//刷新商店
    public GameObject refreshObj;
    public UILabel nextRefreshTime;
    public GameObject stopSellLab;//下架倒计时
    public UILabel stopLeftTime;
    public UIScrollView scrollView;
    public UILabel timesLab;
    public GameObject label;
    public UILabel allSoldLab;//卖完了
    public UILabel noLimitLab;//直接购买
    public UILabel moneyNum;

    /// <summary>
    /// Every request and event filter in this window uses this mall type.
    /// </summary>
    protected MallType curWndType = MallType.HEROMALL;

    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    /// <summary>
    /// buyNum is the selected quantity. maxNum is the upper bound derived in RefreshBuyNum, and
    /// resourceNum is the player's holding of the cost currency.
    /// </summary>
    protected int buyNum = 1;//当前购买数量
    protected int maxNum = 0;
    protected ulong resourceNum = 0;
    protected int curSelect = 0;
    public GameObject onlyOne;//唯一的物品是否售完

    protected ItemUI confirmItem;

    protected store_cell_info storeInfo;
    /// <summary>
    /// -1 means no cell has been selected yet. Otherwise it is the cell index given to SetBuy.
    /// </summary>
    protected int whichOne = -1;

    /// <summary>
    /// Keyed by cell index 0..n-1, so the indexer loops below can walk it by count.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();

    void Awake()
    {
        if (null != refreshBtn)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }
        // mutualExclusion is set true here, unlike the creation screen.
        mutualExclusion = true;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.mallMng.C2S_AskRefresh(eMallProtocol.protocol_message_C2S_AskRefresh, (int)curWndType);
        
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
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            GameCenter.inventoryMng.OnBackpackUpdate += MoneyNumChange;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.inventoryMng.OnBackpackUpdate -= MoneyNumChange;
        }
    }

    private void RefreshMallList(int mallID)
    {
        // The event fires for every mall, so other mall IDs are ignored.
        if (mallID != (int)curWndType)
        {
            return;
        }
        MallMngData curData = GameCenter.mallMng.GetMallDicByMallId((int)this.curWndType);
        StoreRef storeRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = storeRef;
        moneyNum.text = (GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString());
        // A first off-time entry of 0 hides the countdown. Otherwise tokens #0# to #3# in the
        // configured text are replaced by the first four entries.
        if (storeRef.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef refs = ConfigMng.Instance.GetTextReplaceConfigRef(eSystemChatText.CommonMallStoreTime);
            if (refs != null)
            {
                stopLeftTime.text = "[b][03f303]" + refs.textReplace.Replace("#0#", storeRef.offTimeList[0].ToString()).Replace("#1#", storeRef.offTimeList[1].ToString()).Replace("#2#", storeRef.offTimeList[2].ToString()).Replace("#3#", storeRef.offTimeList[3].ToString());
            }
        }
        //检查配置表中是否允许刷新
        if (curData.autoFreshTimes == 0)
        {
            if (null != this.refreshObj)
            {
                this.refreshObj.SetActive(false);
            }
        }
        else
        {
            if (null != this.refreshObj)
            {
                this.refreshObj.SetActive(true);
            }
            if (null != this.nextRefreshTime)
            {
                this.nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(curData.autoFreshTimes);
            }
        }

        //先关闭当前的NormalMall,再重新开启新的
        for (int i = 0; i < allItems.Count; i++)
        {
            // Hides every existing cell first, so cells beyond the new count stay hidden when the
            // list shrinks.
            if (null != allItems[i])
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        // key always equals i here, so each cell's index matches its dictionary key and the value
        // later stored in whichOne.
        int key = 0;
        for (int i = 0; i < curData.mallCellDic.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                NormalMallItem temp = NormalMallItem.CreateNew(curData.mallCellDic[i], uiFather.transform);
                allItems.Add(i, temp);
                // SetBuy is passed as the cell's callback, which links the list to the detail
                // panel.
                temp.SetData(curData.mallCellDic[i], storeRef.discountLimit, key, SetBuy);
            }
            else
            {
                allItems[i].SetData(curData.mallCellDic[i], storeRef.discountLimit, key, SetBuy);
            }
            allItems[i].gameObject.SetActive(true);
            key++;
        }
        if (uiFather != null)
        {
            uiFather.Reposition();
        }
        // No prior selection clicks the first cell. After a selection, the same index is clicked
        // again, so the detail panel follows the refreshed data.
        if (storeInfo == null)
        {
            if (allItems.Count != 0)
            {
                // SendMessage calls the OnClick method on the cell's components, as a real click
                // would.
                allItems[0].SendMessage("OnClick", allItems[0]);
            }
        }
        else
        {
            allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
        }
    }

    private void SetBuy(store_cell_info info, int _index)
    {
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);
        this.storeInfo = info;
        // Quantity resets to 1 only when a different cell is chosen. Re-selecting the same cell
        // keeps it.
        if (whichOne != _index)
        {
            this.buyNum = 1;
        }
        this.whichOne = _index;
        if (this.storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            EquipmentInfo iteminfo = new EquipmentInfo(storeRef.itemId,EquipmentBelongTo.PREVIEW);
            EquipmentInfo moneyIcon = new EquipmentInfo(storeRef.costType,EquipmentBelongTo.PREVIEW);
            this.nameLab.text = "[b]" + iteminfo.ItemStrColor + iteminfo.ItemName;
            string des = iteminfo.Description.Replace("\\n", "\r\n");
            this.itemDesLab.text = "[b]" + des;
            if (null != qualityLab)
            {
                // Armor, and family 0, show the required profession's name. That name is red when
                // it differs from the main player's profession.
                if (iteminfo.Family == EquipmentFamily.ARMOR || (int)(iteminfo.Family) == 0)
                {
                    StringBuilder tempqyality = new StringBuilder();
                    if(iteminfo.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        tempqyality.Append(iteminfo.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(iteminfo.NeedProf).name)
                            .Append(iteminfo.QualityName).Append(iteminfo.FamilyName);
                    }
                    else
                    {
                        tempqyality.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(iteminfo.NeedProf).name)
                            .Append(iteminfo.QualityName).Append(iteminfo.FamilyName);
                    }
                    qualityLab.text = "[b]" + tempqyality.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + iteminfo.QualityName + iteminfo.FamilyName;
                }
            }

            this.buyTypeSpr.spriteName = moneyIcon.IconName;
            int oriPrice = this.storeRef.costNum;
            // Integer price: cost × item rate × mall limit / 10000. With cost 100, rate 80 and
            // limit 100, that is 800000 / 10000 = 80. With cost 15, rate 50 and limit 100, it
            // truncates to 7. When the result equals the cost, the struck original-price icon is
            // hidden.
            int disPrice = (this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit) / 10000;
            if (oriPrice == disPrice)
            {
                this.oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (null != this.oriPriceLab)
                {
                    this.oriPriceLab.text = "[b]" + oriPrice;
                }
                if (null != this.oricostIcon)
                {
                    this.oricostIcon.spriteName = moneyIcon.IconName;
                }
            }
            if (null != this.discountLab)
            {
                this.discountLab.text = "[b]" + disPrice;
            }
            if (null != this.discountIcon)
            {
                this.discountIcon.spriteName = moneyIcon.IconName;
            }
            if (confirmItem == null)
            {
                // The preview ItemUI is created once and refilled on later selections.
                ItemUI temp = ItemUI.CreatNew(this.itemFather, 1, null);
                confirmItem = temp;
            }
            this.buyNumLab.text = "[b]" + buyNum.ToString();
            this.totalPrizeLab.text = "[b]" + ((this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit) / 10000 * this.buyNum);
            confirmItem.FillInfo(iteminfo);
            RefreshBuyNum();
            // The confirm handler is assigned again on each selection and always reads the current
            // fields.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    private void RefreshBuyNum()
    {
        // Reads as "not Only". Unique goods take the else branch and only show the onlyOne marker.
        if (!storeRef.Only == true)
        {
            if (null != onlyOne)
            {
                onlyOne.SetActive(false);
            }
            if (this.storeRef.buyLimits == 0)
            {
                this.label.gameObject.SetActive(false);
                this.noLimitLab.gameObject.SetActive(true);
            }
            else
            {
                this.label.gameObject.SetActive(true);
                // The remaining purchases are buyLimits minus buy_num. At 0 the sold-out label
                // replaces the counter.
                if (this.storeRef.buyLimits - this.storeInfo.buy_num == 0)
                {
                    this.label.gameObject.SetActive(false);
                    this.allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    this.timesLab.text = "[b][ff1323]" + (this.storeRef.buyLimits - this.storeInfo.buy_num);
                    // Clamps the quantity to the remaining purchases. With limit 5, 3 bought and
                    // buyNum 4, buyNum becomes 2 and the total becomes twice the unit price.
                    this.buyNum = (this.storeRef.buyLimits - this.storeInfo.buy_num) < this.buyNum ? (int)(this.storeRef.buyLimits - this.storeInfo.buy_num) : this.buyNum;
                    buyNumLab.text = "[b]" + this.buyNum.ToString();
                    totalPrizeLab.text = "[b]" + (((this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit) / 10000) * this.buyNum);
                }
            }
        }
        else
        {
            if (null != onlyOne)
            {
                onlyOne.SetActive(true);
                this.label.gameObject.SetActive(false);
                this.noLimitLab.gameObject.SetActive(false);
            }
        }
        if (this.storeRef.costType == 5)
        {
            // Cost type 5 counts the combined holdings of item IDs 2 and 5. Any other type counts
            // only itself.
            this.resourceNum = GameCenter.inventoryMng.GetNumberByID(2) + GameCenter.inventoryMng.GetNumberByID(5);
        }
        else
        {
            this.resourceNum = GameCenter.inventoryMng.GetNumberByID(this.storeRef.costType);
        }


        if (storeRef.buyLimits == 0)
        {
            // Unlimited goods are capped by what the player can afford. With 250 held and a unit
            // price of 80, the floor gives 3. Limited goods are capped by the remaining purchases.
            maxNum = Mathf.FloorToInt((float)resourceNum / ((this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit) / 10000));
        }
        else
        {
            this.maxNum = this.storeRef.buyLimits - (int)this.storeInfo.buy_num;
        }
    }

    private void SureBuy(GameObject go)
    {
        bool allowed = false;
        if(storeRef != null)
        {
            EquipmentInfo moneyIcon = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            // Limited goods with nothing left show message 124. Otherwise the buy fails with
            // message 12 when the unit price is non-zero and the holding covers none, or when
            // buyNum exceeds maxNum. && binds before ||.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg(124);
            }
            else if((this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit / 10000) != 0
                && Mathf.FloorToInt(this.resourceNum / (ulong)(this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit / 10000)) == 0
                || buyNum > maxNum)
            {
                GameCenter.messageMng.AddClientMsg(12, new string[] { moneyIcon.ItemName });
                
            }
            else
            { 
                // Only the NO and VIP authority types can set allowed; any other type ends with no
                // purchase and no message.
                switch (storeRef.authorityType)
                {
                    case AuthorityType.NO://其他类型
                        allowed = true;
                        break;
                    case AuthorityType.VIP://vip
                        if (this.storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                        {
                            GameCenter.messageMng.AddClientMsg(205);
                        }
                        else
                        {
                            allowed = true;
                        }
                        break;
                }
                if (allowed)
                {
                    int bag = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                    EquipmentInfo iteminfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                    // Slots needed are the quantity over the stack size, rounded up: 25 items
                    // stacking to 10 need 3 slots. The purchase is blocked only if the bag reports
                    // full and needs more than the free slots.
                    int nneed = Mathf.CeilToInt((float)buyNum / (float)iteminfo.StackMaxCount);
                    if (GameCenter.inventoryMng.IsBagFull == true && nneed > bag)
                    {
                        GameCenter.messageMng.AddClientMsg(502);
                        return;
                    }
                    GameCenter.messageMng.AddClientMsg(MessageSystemText.MallSureBuy, new string[] { totalPrizeLab.text, storeRef.costName },
                        (object[] obj) => //yes
                        {
                            // Sends the cell ID and quantity. RefreshBuyNum runs right after
                            // sending, on the storeInfo already held.
                            GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                            RefreshBuyNum();
                        },
                        (object[] obj) => //no
                        {

                        }
                    );
                }
            }
        }
    }

    private void ClickRefresh(GameObject go)
    {
        GameCenter.messageMng.AddClientMsg(MessageSystemText.MallRefresh, new string[] { curMallRef.refrshCost.ToString() },
            (object[] obj) => //yes
            {
                // The refresh cost is always checked against diamonds. When it is short, message
                // 12 names item 2.
                if ((ulong)curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
                {
                     GameCenter.messageMng.AddClientMsg(12, new string[] { new EquipmentInfo(2,EquipmentBelongTo.PREVIEW).ItemName });
                }
                else
                {
                    GameCenter.mallMng.C2S_AskRefresh(eMallProtocol.protocol_message_C2S_FreshMall, (int)curWndType);
                }
            },
            (object[] obj) => //no
            {
                
            });
    }

    private void MoneyNumChange()
    {
        // Depends on curMallRef, which RefreshMallList sets.
        moneyNum.text = (GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString());
    }

    void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER);
    }


    /// <summary>
    /// 数量加减
    /// </summary>
    public void AddBuyNum()
    {

        if (this.buyNum < this.maxNum)
        {
            // Steps by 10 from 10 upward while the sum stays within maxNum, otherwise by 1. With
            // max 25, 10 → 20, and then 20 → 21 because 30 exceeds 25.
            if (buyNum >= 10 && buyNum + 10 <= this.maxNum)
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
            // At or above the cap, the quantity is pinned to maxNum, or to 1 when maxNum is 0, and
            // the max-quantity prompt is shown.
            if (maxNum == 0)
            {
                buyNum = 1;
            }
            else
            {
                this.buyNum = this.maxNum;
            }

            GameCenter.messageMng.AddClientMsg(SystemPromptMesID.BuyMaxNum);
        }

        this.buyNumLab.text = "[b]" + buyNum.ToString();
        this.totalPrizeLab.text = "[b]" + (((this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit) / 10000) * this.buyNum);
    }

    public void ReduceBuyNum()
    {
        // The quantity never drops below 1.
        if (this.buyNum <= 1)
        {
            return;
        }
        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        this.totalPrizeLab.text = "[b]" + (((this.storeRef.costNum * this.storeRef.discountRate * this.curMallRef.discountLimit) / 10000) * this.buyNum);
    }
}
