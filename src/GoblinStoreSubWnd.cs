/*
 * Runs the exchange shop page of the goblin treasure activity. It shows the player's
 * GoblinStoreMoney, lists the exchange offers in rows of three, and opens a selection panel for
 * one offer. In that panel a quantity is picked and a confirm sends the buy request. OnOpen takes
 * the offer list from the manager's current info, and RefreshInfo redraws from it whenever the
 * treasure event fires. HandEvent binds and unbinds the treasure event and the player's base-stat
 * update together, so the money label follows changes of GoblinStoreMoney.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class GoblinStoreSubWnd : SubWnd
{
    public UILabel curMoneyNum;
    public UIButton closeBtn;
    public UIGrid shopPoint;
    public SingleGoblinShopCollection singleShopPrefab;
    protected List<st.net.NetBase.treasure_exchange_des> curRankinfolist;

    public GameObject GoblinStoreSelcetPanel;

    public UILabel nameLab;
    public UILabel itemDesLab;

    public UILabel qualityLab;
    public UILabel buyNumLab;
    public UISprite prizeIcon;
    public UILabel totalPrizeLab;
    public UISprite discountIcon;
    public UILabel discountLab;
    public UIButton confirmBtn;
    public ItemUI ui;
    public GameObject closeSelectBtn;
    private EquipmentInfo exchangeitem;
    private EquipmentInfo needitem;
    /// <summary>
    /// Offer shown in the selection panel; ConfirmBuy sends its id.
    /// </summary>
    private st.net.NetBase.treasure_exchange_des Info;
    protected List<SingleGoblinShopCollection> rankInfoCollection = new List<SingleGoblinShopCollection>();
    /// <summary>
    /// Quantity chosen in the selection panel; SetBuy resets it to 1, and ReduceBuy and AddBuy keep
    /// it at 1 or more.
    /// </summary>
    private int num = 1;

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject a)
            {
                CloseUI();
            };
        }
        if (closeSelectBtn != null)
        {
            UIEventListener.Get(closeSelectBtn.gameObject).onClick = delegate(GameObject a)
            {
                if (GoblinStoreSelcetPanel != null)
                {
                    GoblinStoreSelcetPanel.SetActive(false);
                }
            };
        }

        if (confirmBtn != null)
        {
            UIEventListener.Get(confirmBtn.gameObject).onClick = ConfirmBuy;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // RefreshInfo iterates this reference, so it has to be set here before the treasure event
        // can trigger a redraw.
        curRankinfolist = GameCenter.goblinTreasureMng.CurSingleGoblinTreasureInfo.ExChangeItem;

        RefreshInfo();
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
            GameCenter.goblinTreasureMng.OnGoblinTreasureEvent += RefreshInfo;
            //这里监听商城积分变化
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += ActorBaseChange;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnGoblinTreasureEvent -= RefreshInfo;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= ActorBaseChange;
        }
    }

    /// <summary>
    /// 监听当前货币的变化
    /// </summary>
    /// <param name="_tag"></param>
    /// <param name="_value"></param>
    /// <param name="_bool"></param>
    private void ActorBaseChange(ActorBaseTag _tag, int _value, bool _bool)
    {
        // Only the GoblinStore tag is handled; every other base-stat change is ignored.
        if (_tag == ActorBaseTag.GoblinStore)
        {
            RereshMoney();
        }

    }

    private void RereshMoney()
    {
        if (curMoneyNum != null)
        {
            curMoneyNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.GoblinStoreMoney.ToString();
        }
    }

    void RefreshInfo()
    {
        RereshMoney();
        HideAll();
        // This local num counts rows and hides the field num, which holds the purchase quantity.
        int num = 0;
        // Offers are grouped three per row, with null filling missing slots. For 7 offers, i runs
        // 0, 3 and 6. That makes three rows, and the last row gets offer 6 plus two nulls.
        for (int i = 0; i < curRankinfolist.Count; i += 3)
        {
            // A row view is created only when the pool has no view at this index, and only if the
            // prefab is set; existing rows are refilled and shown again.
            if (rankInfoCollection.Count <= num)
            {
                if (singleShopPrefab != null)
                {
                    var wnd = singleShopPrefab.CreateNew(shopPoint.transform);
                    if (curRankinfolist.Count > i + 2)
                    {
                        wnd.SetData(curRankinfolist[i], curRankinfolist[i + 1], curRankinfolist[i + 2], SetBuy);
                    }
                    else if (curRankinfolist.Count > i + 1)
                    {
                        wnd.SetData(curRankinfolist[i], curRankinfolist[i + 1], null, SetBuy);
                    }
                    else
                    {
                        wnd.SetData(curRankinfolist[i], null, null, SetBuy);
                    }
                    rankInfoCollection.Add(wnd);
                }
            }
            else
            {
                if (curRankinfolist.Count > i + 2)
                {
                    rankInfoCollection[num].SetData(curRankinfolist[i], curRankinfolist[i + 1], curRankinfolist[i + 2], SetBuy);
                }
                else if (curRankinfolist.Count > i + 1)
                {
                    rankInfoCollection[num].SetData(curRankinfolist[i], curRankinfolist[i + 1], null, SetBuy);
                }
                else
                {
                    rankInfoCollection[num].SetData(curRankinfolist[i], null, null, SetBuy);
                }
                rankInfoCollection[num].gameObject.SetActive(true);
            }
            num++;
        }

        if (shopPoint != null)
        {
            shopPoint.Reposition();
        }
    }

    //隐藏信息点
    private void HideAll()
    {
        for (int i = 0; i < rankInfoCollection.Count; i++)
        {
            rankInfoCollection[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 选择兑换
    /// </summary>
    /// <param name="_info"></param>
    private void SetBuy(st.net.NetBase.treasure_exchange_des _info)
    {
        if (_info != null)
        {
            num = 1;
            Info = _info;
            if (GoblinStoreSelcetPanel != null)
            {
                GoblinStoreSelcetPanel.SetActive(true);
            }
            exchangeitem = new EquipmentInfo((int)_info.gain_item, (int)_info.gain_num, EquipmentBelongTo.PREVIEW);
            needitem = new EquipmentInfo((int)_info.need_item, (int)_info.need_num, EquipmentBelongTo.PREVIEW);
            ui.FillInfo(exchangeitem);
            nameLab.text = "[b]" + exchangeitem.ItemStrColor + exchangeitem.ItemName;
            string descriptext = exchangeitem.Description;
            // Turns the two-character sequence backslash-n in the description into a real CRLF
            // line break.
            string _descriptext = descriptext.Replace("\\n","\r\n");
            itemDesLab.text = "[b]" + _descriptext;
            if (qualityLab != null)
            {
                // For armour and weapons, the line starts with the required profession's name. It
                // uses the item's colour when that profession matches the main player's, and the
                // [FF0000] tag otherwise.
                if (exchangeitem.Family == EquipmentFamily.ARMOR || exchangeitem.Family == EquipmentFamily.WEAPON)
                {
                    StringBuilder sb = new StringBuilder();
                    if (exchangeitem.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        sb.Append(exchangeitem.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(exchangeitem.NeedProf).name).Append(exchangeitem.QualityName).Append(exchangeitem.FamilyName);
                    }
                    else
                    {
                        sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(exchangeitem.NeedProf).name).Append(exchangeitem.QualityName).Append(exchangeitem.FamilyName);
                    }
                    qualityLab.text = "[b]" + sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + exchangeitem.QualityName + exchangeitem.FamilyName;
                }
            }
            
            if (discountLab != null)
            {
                discountLab.text = needitem.StackCurCount.ToString();
            }

            if (discountIcon != null && prizeIcon != null)
            {
                discountIcon.spriteName = needitem.ImageMap;
                prizeIcon.spriteName = needitem.ImageMap;
            }
            
            if (buyNumLab != null)
            {
                buyNumLab.text = num.ToString();
            }
            if (totalPrizeLab != null)
            {
                // Total cost is unit price times quantity, e.g. 20 per item and quantity 3 give
                // 60.
                totalPrizeLab.text ="[b]" + needitem.StackCurCount * num;
            }
        }
    }

    //减购
    public void ReduceBuy()
    {
        // Quantity never drops below 1.
        if (num <= 1)
        {
            return;
        }
        num--;

        buyNumLab.text = "[b]" + num.ToString();
        totalPrizeLab.text = "[b]" + needitem.StackCurCount * num;

    }

    //加购
    public void AddBuy()
    {
        // The next quantity is accepted only if the player can pay for it in full. For example, at
        // 20 per item, quantity 2 and 50 money, the cost of 3 is 60, so num stays 2.
        var cost = needitem.StackCurCount * (num + 1);
        if (GameCenter.mainPlayerMng.MainPlayerInfo.GoblinStoreMoney >= cost)
        {
            num++;

            buyNumLab.text = "[b]" + num.ToString();
            totalPrizeLab.text = "[b]" + needitem.StackCurCount * num;
        }
    }

    //确认
    private void ConfirmBuy(GameObject go)
    {
        if (GoblinStoreSelcetPanel != null)
        {
            GoblinStoreSelcetPanel.SetActive(false);
            // Sends the selected offer's id with the chosen quantity as ulong.
            GameCenter.goblinTreasureMng.C2S_AskExChangeShop(Info.id, (ulong)num);
        }
    }
}
