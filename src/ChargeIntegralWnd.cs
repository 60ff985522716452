/*
 * Points-shop subwindow. On opening and on the manager's all-charge-integral event, it shows the
 * description, the player's own points, a countdown to the end, and shop entries in rows of two.
 * An entry's exchange button opens an exchange panel through SetBuy with a quantity of 1. The plus
 * and minus buttons keep that quantity between 1, the affordable count and 99. Confirm checks the
 * player's points against price times quantity before sending the exchange request.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 全民积分活动
/// </summary>
public class ChargeIntegralWnd : SubWnd
{
    /// <summary>  活动描述 </summary>
    public UILabel desLab;
    /// <summary>  倒计时 </summary>
    public UITimer activeTimeLab;
    /// <summary>  结束描述 </summary>
    public GameObject activeFinishedLab;
    /// <summary>  自己的充值积分 </summary>
    public UILabel mySelfLab;
    /// <summary>  积分的UIGrid </summary>
    public UIGrid point;
    /// <summary> 积分子条目预设体 </summary>
    public SingleExchangeItem singlePrefab;

    [Header("兑换界面部分")]
    /// <summary> 兑换界面 </summary>
    public GameObject exchangeSelcetPanel;
    public ItemUI ui;
    /// <summary>  道具名称 </summary>
    public UILabel nameLab;
    /// <summary>  描述 </summary>
    public UILabel itemDesLab;
    /// <summary>  品质 </summary>
    public UILabel qualityLab;
    /// <summary>  原价 </summary>
    public UILabel oriPriceLab;
    /// <summary>  购买数量 </summary>
    public UILabel buyNumLab;
    /// <summary>  总价 </summary>
    public UILabel totalPrizeLab;
    /// <summary>  减少购买按钮 </summary>
    public UIButton reduceBuyBtn;
    /// <summary>  增加购买按钮 </summary>
    public UIButton addBuyBtn;
    /// <summary>  确认购买按钮 </summary>
    public UIButton confirmBuyBtn;
    /// <summary>  遮罩按钮 </summary>
    public UIButton maskCloseBtn;

    /// <summary> 积分商店信息 </summary>
    protected st.net.NetBase.jifen_shop Info;
    /// <summary> 积分商店列表 </summary>
    protected List<st.net.NetBase.jifen_shop> shoplist = new List<st.net.NetBase.jifen_shop>();
    /// <summary> 积分商店列表 </summary>
    protected List<SingleExchangeItem> shopColl = new List<SingleExchangeItem>();
    /// <summary> 数量 </summary>
    protected int num = 1;

    private void Awake()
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
            // The mask only hides the panel, and nothing is sent. Info and num keep their values.
            UIEventListener.Get(maskCloseBtn.gameObject).onClick = delegate(GameObject a) 
            {
                if (exchangeSelcetPanel != null)
                {
                    exchangeSelcetPanel.SetActive(false);
                }
            };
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

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.goblinTreasureMng.OnAllChargeIntegralEvent += this.RefrshInfo;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnAllChargeIntegralEvent -= this.RefrshInfo;
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    protected void RefrshInfo()
    {
        if (desLab != null)
        {
            desLab.text = GameCenter.goblinTreasureMng.CurAllChargeIntegralInfo.Des;
        }
        if (mySelfLab != null)
        {
            mySelfLab.text = GameCenter.goblinTreasureMng.CurAllChargeIntegralInfo.MySelfChargeIntegral.ToString();
        }
        // Runs only when both timer objects are set. The remaining time is HasEnd minus CurTime.
        // For example, 1000 − 400 counts down 600, and the finished label replaces the timer on
        // timeout. A zero or negative value shows the finished label at once.
        if (activeTimeLab != null && activeFinishedLab != null)
        {
            activeTimeLab.gameObject.SetActive(false);
            activeFinishedLab.SetActive(false);
            int passTime = GameCenter.goblinTreasureMng.CurAllChargeIntegralInfo.HasEnd - GameCenter.mainPlayerMng.CurTime;
            if (passTime > 0)
            {
                activeTimeLab.gameObject.SetActive(true);
                activeTimeLab.StartIntervalTimer(passTime);
                activeTimeLab.onTimeOut = (GameObject x) => 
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

        // Uses the manager's list directly rather than a copy.
        shoplist = GameCenter.goblinTreasureMng.CurAllChargeIntegralInfo.ShopItemList;
        if (point != null)
        {
            // All rows are hidden first, so rows beyond the number now needed stay hidden.
            for (int i = 0; i < shopColl.Count; i++)
            {
                shopColl[i].gameObject.SetActive(false);
            }
            int index = 0;
            // Entries are paired two per row, the same way as the growth plan. For example, 3
            // entries give row 0 (0,1) and row 1 (2,null).
            for (int i = 0; i < shoplist.Count; i = i + 2)
            {
                if (shopColl.Count <= index)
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
                        shopColl[index].SetData(shoplist[i], shoplist[i + 1], SetBuy);
                    }
                    else
                    {
                        shopColl[index].SetData(shoplist[i], null, SetBuy);
                    }
                    
                }
                // Activated whether the row is new or reused.
                shopColl[index].gameObject.SetActive(true);
                index++;
            }
            point.Reposition();
        }
    }

    /// <summary>
    /// A null entry is ignored. Otherwise the quantity resets to 1, the entry is remembered, and
    /// the panel opens showing a level 0 preview of the item.
    /// </summary>
    private void SetBuy(st.net.NetBase.jifen_shop _info)
    {
        if (_info != null)
        {
            this.num = 1;
            Info = _info;

            if (exchangeSelcetPanel != null)
            {
                exchangeSelcetPanel.SetActive(true);
            }
            EquipmentInfo equipmentInfo = new EquipmentInfo((int)_info.itemid, (int)_info.num, EquipmentBelongTo.PREVIEW, 0);
            ui.FillInfo(equipmentInfo);
            nameLab.text = "[b]" + equipmentInfo.ItemStrColor + equipmentInfo.ItemName;
            // Literal backslash-n pairs in the description are turned into real line breaks so the
            // label wraps.
            string desLab1 = equipmentInfo.Description.Replace("\\n", "\r\n");
            itemDesLab.text = "[b]" + desLab1;
            if (qualityLab != null)
            {
                // For ARMOR or ARM items the line also names the required profession. It uses the
                // item's colour when that matches the player's profession and red otherwise. Other
                // families show only quality and family name.
                if (equipmentInfo.Family == EquipmentFamily.ARMOR || equipmentInfo.Family == EquipmentFamily.ARM)
                {

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    if (equipmentInfo.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        sb.Append(equipmentInfo.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(equipmentInfo.NeedProf).name).Append(equipmentInfo.QualityName).Append(equipmentInfo.FamilyName);
                    }
                    else
                    {
                        sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(equipmentInfo.NeedProf).name).Append(equipmentInfo.QualityName).Append(equipmentInfo.FamilyName);
                    }
                    qualityLab.text = "[b]" + sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + equipmentInfo.QualityName + equipmentInfo.FamilyName;
                }
            }
            
            if (oriPriceLab != null)
            {
                oriPriceLab.text = _info.need_jifen.ToString();
            }
            if (buyNumLab != null)
            {
                buyNumLab.text = this.num.ToString();
            }
            if (totalPrizeLab != null)
            {
                // The total is price times quantity, which equals the price on opening.
                totalPrizeLab.text = "[b]" + (_info.need_jifen * this.num);
            }

           
        }
    }


 
    
    /// <summary>
    /// Stops at 1. For example, with price 100 and num 3 the result is num 2 and total 200.
    /// </summary>
    public void ReduceBuy(GameObject go)
    {
        if (this.num <= 1)
        {
            return;
        }
        this.num--;
        buyNumLab.text = "[b]" + this.num.ToString();
        totalPrizeLab.text = "[b]" + (this.Info.need_jifen * this.num);
    }

    public void AddBuy(GameObject go)
    {
        int self = GameCenter.goblinTreasureMng.CurAllChargeIntegralInfo.MySelfChargeIntegral;
        // The affordable count uses integer division. For example, 250 points at price 100 gives
        // 2, so a third click clamps num back to 2. Below the price the max is 0 and num stays 1.
        // With zero or negative points nothing changes.
        int maxNum=(int)(self / this.Info.need_jifen);
        if (self > 0)
        {
            this.num++;
            if (maxNum < this.num)
            {
                this.num = Mathf.Max(maxNum, 1);
            }
            if (this.num >= 100)
            {
                this.num = 99;
            }
            buyNumLab.text = "[b]" + this.num.ToString();
            totalPrizeLab.text = "[b]" + (this.Info.need_jifen * this.num);
        }
        
    }

    private void ConfirmBuy(GameObject go)
    {
        if (exchangeSelcetPanel != null)
        {
            // For example, 250 points against 2 × 100 passes, closes the panel and sends the
            // exchange. Otherwise client message 695 shows and the panel stays open. Nothing
            // happens at all without exchangeSelcetPanel.
            if (GameCenter.goblinTreasureMng.CurAllChargeIntegralInfo.MySelfChargeIntegral >= this.Info.need_jifen * this.num)
            {
                exchangeSelcetPanel.SetActive(false);
                GameCenter.goblinTreasureMng.C2S_AskExchangeItem(1, (int)this.Info.itemid, this.num);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(695);
            }
        }
    }
}
