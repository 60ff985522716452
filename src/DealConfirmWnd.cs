/*
 * Drives a purchase confirmation panel for one store cell. SetBuy fills the item name,
 * description, quality, prices and a preview item from config. RefreshBuyNum then works out how
 * many the player may buy (maxNum) and how much of the cost currency is held (resourceNum). The
 * plus and minus buttons move buyNum between 1 and maxNum and rewrite the count and total labels.
 * SureBuy checks stock, funds, VIP or peak level and bag space, asks for confirmation and sends
 * the buy request through the mall manager. storeRef, storeInfo, buyNum, maxNum and resourceNum
 * are shared by these methods, so SetBuy must run before the buttons are used.
 */
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;
using UnityEngine;

public class DealConfirmWnd : MonoBehaviour
{
    [Header("二次确认框 开始")]
    public UILabel nameLab;
    public UILabel itemDesLab;
    public UILabel qualityLab;
    public UILabel buyNumLab;
    public UILabel totalPrizeLab;
    public UILabel oriPriceLab;
    public UISprite oricostIcon;
    public UILabel oriPriceNumLab;//原价
    public UILabel discountLab;
    public UISprite discountIcon;
    public UISprite buyTypeSpr;
    public UIButton confirmBtn;
    public UIExGrid itemFather;
    public UILabel timesLab;
    public GameObject label;
    public UILabel allSoldLab;
    public UILabel noLimitLab;//不限购
    public GameObject onlyOne;

    public UIButton addNumBtn;//+按钮
    public UIButton cutDownNumBtn;//-按钮
    public GameObject closeBtn;//关闭按钮
    [Header("二次确认框 结束")]
    protected ItemUI advItem;

    protected StoreRef curMallRef;
    protected MallType curWndType;
    protected ItemUI confirmItem;
    protected store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    /// <summary>
    /// Upper bound for buyNum, set in RefreshBuyNum: the remaining purchases when the cell has a
    /// buy limit, otherwise how many units the held currency pays for.
    /// </summary>
    protected int maxNum;
    protected int buyNum = 1;
    /// <summary>
    /// Amount of the cost currency held, read in RefreshBuyNum; for cost type 5 it is the sum of
    /// the holdings of IDs 2 and 5.
    /// </summary>
    protected ulong resourceNum;
    protected Dictionary<int, SingleGoodsItem> AllItems = new Dictionary<int, SingleGoodsItem>();
    protected int curSelect;

    void Awake()
    {
        // Each button is optional in the prefab, so each binding is guarded.
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        if (addNumBtn != null)
        {
            UIEventListener.Get(addNumBtn.gameObject).onClick = AddBuyNum;
        }
        if (cutDownNumBtn != null)
        {
            UIEventListener.Get(cutDownNumBtn.gameObject).onClick = ReduceBuyNum;
        }
    }

    public void OnEnable()
    {
        // Each reopening starts the count back at one; SetBuy resets it as well.
        buyNum = 1;
    }

    void CloseWnd(GameObject _go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    ///设置当前二次确认框所表示的商品是什么
    /// </summary>
    /// <param name="info"></param>
    /// <param name="mallType"></param>
    public void SetBuy(store_cell_info info, int mallType)
    {
        // mallType serves both as the window type sent later with the buy request and as the key
        // for the mall config.
        curWndType = (MallType)mallType;
        curMallRef = ConfigMng.Instance.GetMallRef(mallType);
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);

        // Everything below depends on storeInfo; with null info only the two status labels are
        // hidden, and the other labels and the confirm handler keep their previous state.
        storeInfo = info as store_cell_info;
        buyNum = 1;
        if (storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            EquipmentInfo curEquip = new EquipmentInfo(storeRef.itemId, storeRef.groupNum, EquipmentBelongTo.PREVIEW, 0);//通过类型搞到复数
            EquipmentInfo costConfig = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW, 0);//通过类型搞到购买时消耗的物体
            nameLab.text = "[b]" + curEquip.ItemStrColor + curEquip.ItemName;


            // Config descriptions hold literal backslash-n sequences; replacing them with CRLF
            // makes the label break lines.
            string des = curEquip.Description.Replace("\\n", "\r\n");

            itemDesLab.text = "[b]" + des;
            if (qualityLab != null)
            {
                // Armor and family-less items also show the required profession, in the item's
                // quality colour when it matches the main player's profession and in red when it
                // does not.
                if (curEquip.Family == EquipmentFamily.ARMOR || curEquip.Family == EquipmentFamily.NONE)
                {
                    StringBuilder sb = new StringBuilder();
                    if (curEquip.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        sb.Append(curEquip.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(curEquip.NeedProf).name).Append(curEquip.QualityName).Append(curEquip.FamilyName);
                    }
                    else
                    {
                        sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(curEquip.NeedProf).name).Append(curEquip.QualityName).Append(curEquip.FamilyName);
                    }
                    qualityLab.text = "[b]" + sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + curEquip.QualityName + curEquip.FamilyName;
                }
            }
            buyTypeSpr.spriteName = costConfig.ImageMap;
            int costPrice = storeRef.costNum;//原始价格
            int price = (int)info.buy_price;//折扣价格
            // When the sold price equals the config price there is no discount, so the original
            // price icon is hidden; otherwise both prices are shown with the currency icon.
            if (costPrice == price)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                oricostIcon.gameObject.SetActive(true);
                if (oriPriceLab != null)
                {
                    oriPriceLab.text = "[b]" + costPrice;
                }
                if (oricostIcon != null)
                {
                    oricostIcon.spriteName = costConfig.ImageMap;
                }
            }

            if (discountLab != null)
            {
                discountLab.text = "[b]" + price;
            }
            if (discountIcon != null)
            {
                discountIcon.spriteName = costConfig.ImageMap;
            }
            // The preview slot is created once under itemFather and refilled on later calls, so
            // repeated SetBuy calls do not add items.
            if (confirmItem == null)
            {
                ItemUI tmpItem = ItemUI.CreatNew(itemFather, 1);
                confirmItem = tmpItem;
            }
            buyNumLab.text = "[b]" + 1.ToString();
            totalPrizeLab.text = "[b]" + (storeInfo.buy_price * 1);
            confirmItem.FillInfo(curEquip);
            RefreshBuyNum();

            // Assigned with = so that each SetBuy replaces the previous handler instead of
            // stacking another.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    /// <summary>
    /// 刷新购买次数的变化
    /// </summary>
    private void RefreshBuyNum()
    {
        // Three display states: Only cells show onlyOne, cells with buyLimits 0 show the no-limit
        // label, and limited cells show either the sold-out label or the remaining count.
        if (!storeRef.Only)
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(false);
            }
            if (storeRef.buyLimits == 0)
            {//不限购
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(true);
            }
            else
            {
                label.gameObject.SetActive(true);
                if (storeInfo != null)
                {
                    // Remaining is buyLimits minus buy_num: a limit of 5 with 3 already bought
                    // shows 2 and clamps a buyNum of 3 down to 2.
                    if (storeRef.buyLimits - (long)storeInfo.buy_num == 0)
                    {//售光
                        label.gameObject.SetActive(false);
                        allSoldLab.gameObject.SetActive(true);
                    }
                    else
                    {//剩余次数
                        timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                        buyNum = storeRef.buyLimits - (long)storeInfo.buy_num < buyNum ? (int)(storeRef.buyLimits - (long)storeInfo.buy_num) : buyNum;
                        buyNumLab.text = "[b]" + buyNum.ToString();
                        totalPrizeLab.text = "[b]" + (storeInfo.buy_price * buyNum).ToString();
                    }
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

        //这个是给皇冠用的，希望以后用的时候能找到这里
        if (storeRef.costType == 5)
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(2) + GameCenter.inventoryMng.GetNumberByID(5);
        }
        else
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(storeRef.costType);
        }
        // Unlimited cells cap the count by what the player can afford, using integer division: 250
        // held at price 100 gives maxNum 2. Limited cells cap it only by remaining purchases;
        // funds are checked later in SureBuy.
        if (storeRef.buyLimits == 0)
        {
            maxNum = Mathf.FloorToInt(resourceNum / storeInfo.buy_price);
        }
        else if (storeInfo != null)
        {
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
        }
    }

    /// <summary>
    /// 购买操作
    /// </summary>
    /// <param name="go"></param>
    void SureBuy(GameObject go)
    {
        // Becomes true only when the authority switch below passes; an authority type the switch
        // does not list leaves it false.
        bool meetAuthority = false;
        if (storeRef != null)
        {
            /// <summary>
            /// 这一个是产出所消耗的货币种类的EquipmentInfo
            /// </summary>
            EquipmentInfo curEquip = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW, 0);
            // A limited cell with nothing left is rejected before funds are checked.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg(124, delegate (object[] obj)
                {

                });//已售罄
                return;
            }
            // Fails when the player cannot afford even one unit, when buyNum exceeds maxNum, or
            // when the total exceeds resourceNum: at price 100, buyNum 3 and 250 held, the last
            // test fails.
            if (Mathf.FloorToInt(resourceNum / storeInfo.buy_price) == 0 || buyNum > maxNum || (ulong)(storeInfo.buy_price * buyNum) > resourceNum)
            {//资源不足
                //1:银两；2：元宝；3：金币；4：积分；5；绑定元宝
                if (storeRef.costType == 2 || storeRef.costType == 5)
                {
                    // For cost types 2 and 5 the confirm callback closes this panel and opens the
                    // recharge page; other currencies only get message 12 with the currency name.
                    GameCenter.messageMng.AddClientMsg(137, delegate(object[] obj)
                    {
                        CloseWnd(null);
                        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
                    }, delegate (object[] obj) 
                    {

                    });//购买提示
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(12, curEquip.ItemName);
                }
                return;
            }

            //权限检查
            switch (storeRef.authorityType)
            {
                case AuthorityType.NO:
                    meetAuthority = true;
                    break;
                // VIP cells compare authorityLevel with the player's VIP level and LEGENDARY cells
                // with PeakLv; a shortfall shows a message naming the required level and leaves
                // meetAuthority false.
                case AuthorityType.VIP:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                    {
                        GameCenter.messageMng.AddClientMsg(205, storeRef.authorityLevel.ToString());
                    }
                    else
                    {
                        meetAuthority = true;
                    }
                    break;
                case AuthorityType.LEGENDARY:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv)
                    {
                        GameCenter.messageMng.AddClientMsg(821, storeRef.authorityLevel.ToString());
                    }
                    else
                    {
                        meetAuthority = true;
                    }
                    break;
            }
            if (meetAuthority)
            {
                // Free slots are bag capacity minus used slots. The purchase needs ceil(buyNum /
                // StackMaxCount) slots, so 25 items that stack to 10 need 3.
                int spaceNum = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                EquipmentInfo equip = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW, 0);
                int useBagNum = Mathf.CeilToInt(((float)buyNum) / equip.StackMaxCount);
                if (GameCenter.inventoryMng.IsBagFull || useBagNum > spaceNum)
                {
                    GameCenter.messageMng.AddClientMsg(502);
                    return;
                }
                // The final prompt shows the total label text and the currency name. The bag is
                // checked again inside the callback because its contents can change while the
                // prompt is open.
                GameCenter.messageMng.AddClientMsg(469, new string[] { totalPrizeLab.text, storeRef.costName }, delegate (object[] obj)
                {
                    if (GameCenter.inventoryMng.IsBagFull)
                    {
                        GameCenter.messageMng.AddClientMsg(502);
                    }
                    else
                    {
                        CloseWnd(null);
                        // The panel is closed before the request is sent. Afterwards the mall
                        // manager's openBuyWndUpdate hook, if one is set, is called with false.
                        GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                        GameCenter.messageMng.AddClientMsg(540);
                        if (GameCenter.mallMng.openBuyWndUpdate != null)
                        {
                            GameCenter.mallMng.openBuyWndUpdate(false);
                        }
                    }
                }, delegate (object[] obj)
                {

                });//购买提示
            }
        }
    }

    void OnDisable()
    {
        // Any deactivation, including CloseWnd, calls the mall manager's openBuyWndUpdate hook
        // with false.
        if (GameCenter.mallMng.openBuyWndUpdate != null)
        {
            GameCenter.mallMng.openBuyWndUpdate(false);
        }
    }

    public void AddBuyNum(GameObject go)
    {
        EquipmentInfo costConfig = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW, 0);
        // With nothing buyable the count stays as it is and message 124 is shown.
        if (maxNum <= 0)
        {
            GameCenter.messageMng.AddClientMsg(124, delegate (object[] obj)
            {

            });
            return;
        }
        // Below the cap the count steps by 1 until it reaches 10, then by 10 while that stays
        // within maxNum. With maxNum 25, 10 becomes 20, and then it goes 21, 22 and so on up to
        // 25.
        if (buyNum < maxNum)
        {
            if (buyNum >= 10 && buyNum + 10 <= maxNum)
            { buyNum = buyNum + 10; }
            else
            { buyNum = buyNum + 1; }
        }
        else
        {
            // At the cap, unlimited cells are bounded by funds, so the player is offered the
            // recharge page for cost types 2 and 5 or told the currency name otherwise. Limited
            // cells pin buyNum to maxNum and show message 166.
            if (storeRef.buyLimits == 0)
            {
                if (storeRef.costType == 2 || storeRef.costType == 5)
                {
                    GameCenter.messageMng.AddClientMsg(137, delegate (object[] obj)
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
                    }, delegate (object[] obj)
                    {

                    });
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(12, costConfig.ItemName);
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
        }
        // The labels are rewritten on every path that reaches here, including the capped ones.
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeInfo.buy_price * buyNum).ToString();
    }

    public void ReduceBuyNum(GameObject go)
    {

        // The count never drops below 1; at 1 the minus button does nothing.
        if (buyNum <= 1)
        {
            return;
        }
        else
        {
            buyNum = buyNum - 1;
        }
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeInfo.buy_price * buyNum).ToString();
    }

}
