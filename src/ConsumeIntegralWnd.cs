/*
 * Shows the points-exchange activity: its description, the player's own point total, a countdown,
 * and a grid of shop rows that each hold up to two goods. RefrshInfo rebuilds all of this from the
 * manager's current activity info. It runs when the window opens and again whenever the manager
 * raises its consumption event, which HandEvent binds and unbinds. Clicking a good calls SetBuy,
 * which stores the chosen entry in Info, resets the quantity and fills the purchase panel.
 * ReduceBuy, AddBuy and ConfirmBuy then work on that stored entry and quantity until another good
 * is picked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 消耗积分兑换
/// </summary>
public class ConsumeIntegralWnd : SubWnd
{
    public UILabel desLab;                       //消耗积分兑换活动开始结束对话表述label
    public UITimer activeTimeLab;                //计时器，为0的时候消失
    public GameObject activeFinishedLab;         //活动结束显示
    public UILabel mySelfLab;                    //玩家当前活动消耗的积分
    public UIGrid point;
    /// <summary>
    /// Template row. RefrshInfo clones it for each pair of shop entries and keeps the clones pooled
    /// in shopColl.
    /// </summary>
    public SingleExchangeItem singlePrefab;

    [HeaderAttribute("兑换界面部分")]
    public GameObject exchangeSelcetPanel;     //购买面板
    public ItemUI ui;//构建的物品对象
    public UILabel nameLab;//物品名
    public UILabel itemDesLab;//物品介绍
    public UILabel qualityLab;//品质
    public UILabel oriPriceLab;//原价
    public UILabel buyNumLab;//购买数量
    public UILabel totalPrizeLab;//总费用
    public UIButton reduceBuyBtn;
    public UIButton addBuyBtn;
    public UIButton confirmBuyBtn;
    public UIButton maskCloseBtn;
    /// <summary>
    /// Entry last picked in SetBuy. The quantity and confirm handlers read its price and item id,
    /// so they rely on SetBuy having run first.
    /// </summary>
    protected jifen_shop Info;
    protected List<jifen_shop> shoplist = new List<jifen_shop>();
    protected List<SingleExchangeItem> shopColl = new List<SingleExchangeItem>();
    /// <summary>
    /// Quantity being bought. SetBuy resets it to 1, ReduceBuy never takes it below 1, and AddBuy
    /// keeps it at most 99.
    /// </summary>
    protected int num = 1;

    /// <summary>
    /// Buttons are wired once here, and a missing reference only skips that button. The mask closes
    /// the purchase panel without sending anything.
    /// </summary>
    void Awake()
    {
        if (reduceBuyBtn != null)
        {
            UIEventListener.Get(reduceBuyBtn.gameObject).onClick = ReduceBuy;
        }
        if (addBuyBtn != null)
        {
            UIEventListener.Get(addBuyBtn.gameObject).onClick = AddBuy;
        }
        if (confirmBuyBtn != null)
        {
            UIEventListener.Get(confirmBuyBtn.gameObject).onClick = ConfirmBuy;
        }
        if (maskCloseBtn != null)
        {
            UIEventListener.Get(maskCloseBtn.gameObject).onClick = delegate { if (exchangeSelcetPanel != null) { exchangeSelcetPanel.SetActive(false); } };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefrshInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    // 绑定监听
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.goblinTreasureMng.OnAllConsumeIntegralEvent += RefrshInfo;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnAllConsumeIntegralEvent -= RefrshInfo;
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    protected void RefrshInfo()
    {
        if (desLab != null)
        {
            desLab.text = GameCenter.goblinTreasureMng.CurAllConsumeIntegralInfo.Des;
        }
        if (mySelfLab != null)
        {
            mySelfLab.text = GameCenter.goblinTreasureMng.CurAllConsumeIntegralInfo.MySelfConsumeIntegral.ToString();
        }
        if (activeTimeLab != null && activeFinishedLab != null)
        {
            activeTimeLab.gameObject.SetActive(false);
            activeFinishedLab.SetActive(false);
            // Seconds left, computed as the end time minus the player's current time. For example,
            // an end of 1000 and a current time of 940 gives a 60 second countdown, while a result
            // of zero or less shows the finished marker at once.
            int delay = GameCenter.goblinTreasureMng.CurAllConsumeIntegralInfo.HasEnd - GameCenter.mainPlayerMng.CurTime;
            if (delay > 0)
            {
                activeTimeLab.gameObject.SetActive(true);
                activeTimeLab.StartIntervalTimer(delay);
                // This handler is set again on every refresh, so only the latest one fires. When
                // the countdown runs out it swaps the timer for the finished marker.
                activeTimeLab.onTimeOut = x =>
                {
                    activeTimeLab.gameObject.SetActive(false);
                    activeFinishedLab.SetActive(true);
                };
            }
            else
            {
                activeTimeLab.gameObject.SetActive(false);
                activeFinishedLab.SetActive(true);
            }
        }
        shoplist = GameCenter.goblinTreasureMng.CurAllConsumeIntegralInfo.ShopItemList;
        if (point != null)
        {
            // Every pooled row is hidden first, so rows beyond the new list stay hidden after the
            // list shrinks.
            for (int i = 0; i < shopColl.Count; i++)
            {
                shopColl[i].gameObject.SetActive(false);
            }
            int j = 0;
            // Entries are taken two at a time, one row per pair. With 5 entries, i runs 0, 2, 4
            // and gives three rows, and the last row gets entry 4 with null as its second item.
            for (int i = 0; i < shoplist.Count; i+=2)
            {
                // j counts rows. A new row is cloned only when the pool has none at this index;
                // otherwise the existing row is refilled.
                if (shopColl.Count <= j)
                {
                    SingleExchangeItem item = singlePrefab.CreateNew(point.transform);
                    if (shoplist.Count > i + 1)
                    {
                        item.SetData(shoplist[i], shoplist[i + 1], SetBuy);
                    }
                    else
                    {
                        item.SetData(shoplist[i], null, SetBuy);
                    }
                    shopColl.Add(item);
                }
                else
                {
                    if (shoplist.Count > i + 1)
                    {
                        shopColl[j].SetData(shoplist[i], shoplist[i + 1], SetBuy);
                    }
                    else
                    {
                        shopColl[j].SetData(shoplist[i], null, SetBuy);
                    }
                    
                }
                shopColl[j].gameObject.SetActive(true);
                j++;
            }
            // Called after all rows are shown, so the grid lays out only the active rows in order.
            point.Reposition();
        }
    }

    /// <summary>
    /// 设置购买物品信息
    /// </summary>
    void SetBuy(jifen_shop _info)
    {
        if (_info != null)
        {
            // Each newly picked good starts at quantity 1, whatever was chosen for the previous
            // one.
            num = 1;
            Info = _info;
            if (exchangeSelcetPanel != null)
            {
                exchangeSelcetPanel.SetActive(true);
            }
            // Builds a preview item from the shop entry's item id and count, so the icon, name,
            // description and quality text all come from the item data.
            EquipmentInfo equipinfo = new EquipmentInfo((int)_info.itemid, (int)_info.num, EquipmentBelongTo.PREVIEW, 0);
            ui.FillInfo(equipinfo);
            nameLab.text = "[b]" + equipinfo.ItemStrColor + equipinfo.ItemName;
            // Turns the literal backslash-n sequences in the description into real line breaks.
            string descri = equipinfo.Description.Replace("\\n", "\r\n");
            itemDesLab.text = "[b]" + descri;
            if (qualityLab != null)
            {
                // Only weapons and armor carry a profession prefix. If the required profession
                // differs from the main player's, the text uses a fixed color tag instead of the
                // item's color.
                if (equipinfo.Family == EquipmentFamily.ARMOR || equipinfo.Family == EquipmentFamily.WEAPON)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    if (equipinfo.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        sb.Append(equipinfo.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(equipinfo.NeedProf).name).Append(equipinfo.QualityName).Append(equipinfo.FamilyName);
                    }
                    else
                    {
                        sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(equipinfo.NeedProf).name).Append(equipinfo.QualityName).Append(equipinfo.FamilyName);
                    }
                    qualityLab.text = "[b]" + sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + equipinfo.QualityName + equipinfo.FamilyName;
                }
            }
            if (oriPriceLab != null)
            {
                oriPriceLab.text = _info.need_jifen.ToString();
            }
            if (buyNumLab != null)
            {
                buyNumLab.text = num.ToString();
            }
            if (totalPrizeLab != null)
            {
                // Total cost is unit points times quantity, so a price of 30 at quantity 1 shows
                // 30.
                totalPrizeLab.text = "[b]" + _info.need_jifen * num;
            }
        }
    }

    /// <summary>
    /// 减购买数量
    /// </summary>
    public void ReduceBuy(GameObject go)
    {
        // Does nothing at quantity 1, so the total never drops below one unit's cost.
        if (num <= 1)
        {
            return;
        }
        num--;
        buyNumLab.text = "[b]" + num.ToString();
        totalPrizeLab.text = "[b]" + Info.need_jifen * num;
    }

    /// <summary>
    /// 加购买数量
    /// </summary>
    public void AddBuy(GameObject go)
    {
        int HasConsumeIntegral = GameCenter.goblinTreasureMng.CurAllConsumeIntegralInfo.MySelfConsumeIntegral;
        // Number of units the current balance pays for, truncated to a whole count. For example, a
        // balance of 250 at 100 each gives 2.
        int CanExCount = (int)(HasConsumeIntegral / Info.need_jifen);
        // With no balance the click is ignored. With a balance of 250 at a price of 100, a click
        // at quantity 2 raises it to 3 and it falls back to 2. With a balance of 50 the count is 0
        // and the quantity stays at 1.
        if (HasConsumeIntegral > 0)
        {
            num++;
            // The quantity is capped first by what the balance affords (but never below one) and
            // then at 99.
            if (CanExCount < num)
            {
                num = Mathf.Max(CanExCount, 1);
            }
            if (num >= 100)//最多购买99
            {
                num = 99;
            }
            buyNumLab.text = "[b]" + num.ToString();
            totalPrizeLab.text = "[b]" + Info.need_jifen * num;
        }
    }

    /// <summary>
    /// 确认购买
    /// </summary>
    void ConfirmBuy(GameObject go)
    {
        if (exchangeSelcetPanel != null)
        {
            // The balance is checked against the full total again before sending. If it falls
            // short, a client message is shown and the panel stays open.
            if (GameCenter.goblinTreasureMng.CurAllConsumeIntegralInfo.MySelfConsumeIntegral < (Info.need_jifen * num))
            {
                GameCenter.messageMng.AddClientMsg(695);
            }
            else
            {
                exchangeSelcetPanel.SetActive(false);
                // The panel is closed and the request carries the item id and the chosen quantity.
                GameCenter.goblinTreasureMng.C2S_AskExchangeItem(2, (int)Info.itemid, num);
            }
        }
    }
}
