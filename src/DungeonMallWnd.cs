/*
 * Runs the mall window for the dungeon mall type. Opening sends refresh request 2007 for this
 * mall. The mall manager's refresh event then calls RefreshMallList, which rebuilds the item
 * cells, and a click on a cell calls SetBuy to show that item's details, price and limits.
 * RefreshBuyNum works out how many can still be bought, and the add and reduce methods change the
 * amount. SureBuy checks the limit, balance, VIP level and bag space before it asks for
 * confirmation. The refresh button asks for a paid refresh with request 2008.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class DungeonMallWnd : GUIBase 
{
    public UIGrid uiFather;                                             // 物品列表父节点
    public GameObject[] beanSprBg = new GameObject[5];
    public GameObject[] beanSpr = new GameObject[5];                                              // 豆子组件列表
    public UILabel nameLab;                                             // 道具名字
    public UILabel itemDesLab;                                          // 道具描述
    public UILabel qualityLab;                                          // 道具品质
    public UILabel buyNumLab;                                           // 购买数量
    public UILabel totalPrizeLab;                                       // 总价钱
    public UILabel oriPriceLab;                                         // 原价
    public UISprite oricostIcon;                                          // 原价图标
    public UILabel discountLab;                                         // 现价
    public UISprite discountIcon;                                       // 现价图标
    public UISprite buyTypeSpr;									        // 购买类型
    public UIButton confirmBtn;											// 确认购买按钮
    public UIExGrid itemFather;											// 三维预览物品
    public UITexture modelTexture;                                      // 三维预览模型
    public UIButton advLeftBtn;											// 上一个宝物按钮
    public UIButton advRightBtn;										// 下一个宝物按钮
    public UIButton advBuyBtn;											// 购买按钮
    public UILabel advDesLab;											// 宝物描述
    public UISprite advCostSpr;									        // 宝物价格图标
    public UILabel advCostNum;											// 宝物价格
    public UIExGrid advUiFather;                                        // 宝物列表
    protected ItemUI advItem;                                           // 宝物实例
    public UIButton refreshBtn;                                         // 刷新按钮
    public GameObject refreshObj;                                       // 刷新的父节点，注：在最高VIP等级时会关闭
    public UILabel nextRefreshTime;                                     // 下次刷新时间
    public GameObject stopSellLab;
    public UILabel stopLeftTime;
    public UIScrollView scrollView;                                     // ScrollView组件
    public UILabel timesLab;                                            // 剩余购买次数
    public GameObject label;                                            // 剩余次数/不限购
    public UILabel allSoldLab;                                          // 全部卖光
    public UILabel noLimitLab;
    public UILabel moneyNum;                                            // 资源数量
    public GameObject closeBtn;                                         // 关闭
	protected ItemUI confirmItem;
    protected store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    /// <summary>
    /// Mall type sent with requests and used to ignore refresh events for other malls.
    /// </summary>
    protected MallType curWndType = MallType.DUNGEONMALL;
    /// <summary>
    /// Upper bound on buyNum, set by RefreshBuyNum: the remaining purchase limit, or for unlimited
    /// items the number of units the current resources pay for.
    /// </summary>
    protected int maxNum = 0;
    protected ulong resourceNum = 0;
    /// <summary>
    /// Amount to buy; it goes back to 1 when a different cell is chosen and is kept when the same
    /// cell is chosen again.
    /// </summary>
    protected int buyNum = 1;
    protected int curSelect = 0;
    /// <summary>
    /// Index of the selected cell, -1 until one is picked; after a rebuild, RefreshMallList clicks
    /// this cell again so the details stay on the same item.
    /// </summary>
    protected int whichOne = -1;
    /// <summary>
    /// Cells are keyed by their position in the mall list and reused across refreshes; a new cell
    /// is only created for an index not seen before.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>(); // 用来存储所有的商品物品
    public GameObject onlyOne;

    private void Awake()
    {
        if (refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        mutualExclusion = true;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.mallMng.C2S_AskRefresh(2007, (int)curWndType);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    /// <param name="_bind">If set to <c>true</c> bind.</param>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefProp;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        }
    }

    private void RefreshMallList(int mallID)
    {
        if (mallID != (int)curWndType)
        {
            return;
        }

        MallMngData mallMngData = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
        StoreRef curShopRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = curShopRef;
        moneyNum.text = GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString();

        // 开放时间类，当“开始时间不为0时”则代表有时间限制
        if (curShopRef.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(8);
            if (textRef != null)
            {
                stopLeftTime.text = "[b][03f303]" + textRef.textReplace.Replace("#0#", curShopRef.offTimeList[0].ToString()).Replace("#1#", curShopRef.offTimeList[1].ToString()).Replace("#2#", curShopRef.offTimeList[2].ToString()).Replace("#3#", curShopRef.offTimeList[3].ToString());
            }
        }
        // 刷新时间文字，当0时代表无刷新
        if (mallMngData.autoFreshTimes == 0)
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
                nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(mallMngData.autoFreshTimes);
            }
        }

        
        // Every cell is hidden first, so cells past the new list length stay hidden; the next loop
        // shows only the cells it fills.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        int count = 0;
        for (int i = 0; i < mallMngData.mallCellDic.Count; i ++)
        {
            if (!allItems.ContainsKey(i))
            {
                NormalMallItem item = NormalMallItem.CreateNew(mallMngData.mallCellDic[i], uiFather.transform);
                // count equals i here because both start at 0 and rise once per pass; it becomes
                // the cell index that SetBuy receives back.
                item.SetData(mallMngData.mallCellDic[i], curShopRef.discountLimit, count, SetBuy);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(mallMngData.mallCellDic[i], curShopRef.discountLimit, count, SetBuy);
            }
            allItems[i].gameObject.SetActive(true);
            count++;
        }
        if (uiFather != null)
        {
            uiFather.Reposition();
        }
        // With nothing selected, the first cell is clicked; otherwise the earlier cell is clicked
        // again, which runs SetBuy and redraws the details.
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

    private void SetBuy(store_cell_info info, int _index)
    {
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);
        storeInfo = info;
        // Keeping buyNum on the same cell lets a list refresh keep the chosen amount;
        // RefreshBuyNum then caps it to what remains.
        if (whichOne != _index)
        {
            buyNum = 1;
        }
        whichOne = _index;
        if (storeInfo != null)
        {

            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            var equip = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
            var costEquip = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            nameLab.text = "[b]" + equip.ItemStrColor + equip.ItemName;
            string str = equip.Description.Replace(@"\n", "\r\n");
            itemDesLab.text = "[b]" + str;
            if (qualityLab != null)
            {
                // For armor and items with no family, the required profession name is added,
                // coloured red when it differs from the current player's profession.
                if (equip.Family == EquipmentFamily.ARMOR || equip.Family == EquipmentFamily.NONE)
                {
                    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                    if (equip.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        strBuilder.Append(equip.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(equip.NeedProf).name).Append(equip.QualityName).Append(equip.FamilyName);
                    }
                    else
                    {
                        strBuilder.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(equip.NeedProf).name).Append(equip.QualityName).Append(equip.FamilyName);
                    }

                    qualityLab.text = "[b]" + strBuilder.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + equip.QualityName + equip.FamilyName;
                }
            }

            buyTypeSpr.spriteName = costEquip.IconName;

            int oriCost = storeRef.costNum;
            // The discounted unit price divides the product by 10000, so both rates act as
            // percentages. Example: cost 200, rate 80 and limit 100 give 200*80*100/10000 = 160;
            // integer division drops any fraction.
            int cost = storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000;

            // Without a discount, the original-price icon is hidden and only the current price
            // shows.
            if (oriCost == cost)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (oriPriceLab != null)
                {
                    oriPriceLab.text = "[b]" + oriCost;
                }
                if (oricostIcon != null)
                {
                    oricostIcon.spriteName = costEquip.IconName;
                }
            }
            
            if (discountLab != null)
            {
                discountLab.text = "[b]" + cost;
            }
            if (discountIcon != null)
            {
                discountIcon.spriteName = costEquip.IconName;
            }

            // The preview item is created once and refilled on each later selection.
            if (confirmItem == null)
            {
                ItemUI temp = ItemUI.CreatNew(itemFather, 1, null);
                confirmItem = temp;
            }
            buyNumLab.text = "[b]" + buyNum.ToString();
            totalPrizeLab.text = "[b]" + storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum;
            confirmItem.FillInfo(equip);
            RefreshBuyNum();
            // Assigned with = rather than +=, so repeated selections leave a single click handler.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    private void RefreshBuyNum()
    {
        // Items marked Only show the onlyOne marker and hide the limit labels; other items show
        // the unlimited label when buyLimits is 0, the sold-out label when none remain, or the
        // remaining count.
        if (storeRef.Only == false)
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
                if (storeRef.buyLimits - storeInfo.buy_num == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                    // Caps buyNum at the remaining count. Example: limit 10, bought 7 and buyNum 5
                    // give 3 remaining, so buyNum becomes 3.
                    buyNum = (storeRef.buyLimits - storeInfo.buy_num) < buyNum ? (int)(storeRef.buyLimits - storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + buyNum.ToString();
                    // costNum is multiplied in before dividing, matching the other total price
                    // lines. Example: rate 90, limit 90 keeps 8100 before the division.
                    totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * 
                                                  curMallRef.discountLimit / 
                                                  10000 * buyNum).ToString();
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
        
        // Cost type 5 counts the holdings of items 2 and 5 together.
        if (storeRef.costType == 5)
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(2) + GameCenter.inventoryMng.GetNumberByID(5);
        }
        else
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(storeRef.costType);
        }
        // For unlimited items, maxNum is the number of whole units the resources cover. Example:
        // 1000 resources at a price of 160 gives floor(6.25) = 6.
        if (storeRef.buyLimits == 0)
        {
            maxNum = Mathf.FloorToInt((float)resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000));
        }
        else
        {
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
        }
    }

    private void SureBuy(GameObject go)
    {
        bool isOK = false;
        if (storeRef != null)
        {
            var costEquip = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            // Checks run in order: exhausted limit, then a balance below one unit's price or an
            // amount above maxNum, then authority, then bag space; each failure shows a message
            // and stops.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg(124);
                return;
            }
            if (resourceNum < (ulong)(storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000) || buyNum > maxNum)
            {
                GameCenter.messageMng.AddClientMsg(12, costEquip.ItemName);
                return;
            }
            // Only the NO and VIP authority types set isOK; any other type leaves it false, and
            // nothing is sent.
            switch (storeRef.authorityType)
            {
                case AuthorityType.NO:
                    isOK = true;
                    break;
                case AuthorityType.VIP:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                    {
                        GameCenter.messageMng.AddClientMsg(205);
                        isOK = false;
                    }
                    else
                    {
                        isOK = true;
                    }
                    break;
            }
            if (isOK == true)
            {
                int restBag = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                var equip = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                // Bag slots needed for buyNum at the item's stack size. Example: 25 items stacking
                // 10 need ceil(2.5) = 3 slots.
                int needBagSpace = Mathf.CeilToInt(buyNum / (float)equip.StackMaxCount);
                // The space check applies only while the bag is reported full.
                if (GameCenter.inventoryMng.IsBagFull && needBagSpace > restBag)
                {
                    GameCenter.messageMng.AddClientMsg(502);
                    return;
                }
                // Message 469 is filled with the total price text and the cost name; the purchase
                // request is sent only from the confirm handler, and RefreshBuyNum runs right
                // after it.
                GameCenter.messageMng.AddClientMsg(469, 
                    new string[] { totalPrizeLab.text, storeRef.costName },
                    (arg) => 
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                    RefreshBuyNum();
                }, 
                    (arg) => { });
            }
        }
    }

    // 刷新商店
    private void ClickRefresh(GameObject go)
    {
        // The confirm handler compares the diamond balance with the refresh cost before it sends
        // request 2008; item 2's name fills the shortage message.
        GameCenter.messageMng.AddClientMsg(136, new string[] { curMallRef.refrshCost.ToString() }, (arg)=>
        {
            if ((ulong)curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
            {
                GameCenter.messageMng.AddClientMsg(12, new EquipmentInfo(2, EquipmentBelongTo.PREVIEW).ItemName);
            }
            else
            {
                GameCenter.mallMng.C2S_AskRefresh(2008, (int)curWndType);
            }
        }, (arg) => { });
    }

    // 关闭
    private void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSTORE);
    }

    /// <summary>
    /// 刷新角色属性
    /// </summary>
    /// <param name="_tag"></param>
    /// <param name="_i"></param>
    /// <param name="_a"></param>
    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        // Any base property update refreshes the resource label; the arguments are not used.
        MoneyNumChange();
    }

    private void MoneyNumChange()
    {
        // curMallRef is first set in RefreshMallList, so updates that come before the first list
        // refresh leave the label unchanged.
        if (curMallRef != null)
        {
            moneyNum.text = GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString();
        }
    }

    //打开冒险者之证
    private void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
    }

    // 购买数量增加
    public void AddBuyNum()
    {
        // Steps by 10 once buyNum is at least 10 and the jump stays within maxNum, and by 1
        // otherwise. Example: with maxNum 25, buyNum 10 goes to 20, then 21. At maxNum or above,
        // it clamps to maxNum, or to 1 when maxNum is 0, and shows message 166.
        if (buyNum < maxNum)
        {
            if (buyNum >= 10 && buyNum + 10 <= maxNum)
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
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    // 购买数量减少
    public void ReduceBuyNum()
    {
        // The amount never drops below 1.
        if (buyNum <= 1)
        {
            return;
        }
        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
    }
}
