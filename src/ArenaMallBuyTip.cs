/*
 * Popup for choosing how many units of one arena shop entry to buy. SetBuyInfo must run before the
 * buttons are used: it stores the entry, resets the quantity to 1, takes the caller's remaining
 * allowance as the ceiling, and fills the preview from the first item and the first cost. The plus
 * and minus buttons keep buyNum between 1 and that ceiling and redraw the quantity and total
 * price. Confirm sends the entry id and quantity to the arena manager and hides the popup.
 */
using UnityEngine;
using System;
using st.net.NetBase;

public class ArenaMallBuyTip : MonoBehaviour {


    public ItemUI ui;
    public UILabel nameLab;
    public UILabel qualityLab;
    public UILabel itemDesLab;
    public UILabel buyNumLab;
    public UILabel totalPrizeLab;
    public UISprite costIcon;
    public UISprite uiCostIcon;

    public UIButton addNumBtn;
    public UIButton cutDownNumBtn;
    public UIButton confirmBtn;
    public GameObject closeBtn;
    public UILabel maxBuyLab;

    /// <summary>
    /// Quantity to buy; it starts at 1 and each SetBuyInfo resets it to 1.
    /// </summary>
    protected int buyNum = 1;
    protected int maxNum;
    protected ArenaShopRef curdate;
    void Awake()
    {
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
        if (confirmBtn != null)
        {
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }

    }


    void CloseWnd(GameObject _go)
    {
        gameObject.SetActive(false);
    }

    public void SetBuyInfo(ArenaShopRef _data, int _canBuyNum)
    {
        curdate = _data;
        if (curdate == null)
        {
            return;
        }
        buyNum = 1;
        maxNum = _canBuyNum;
        if(maxBuyLab != null)
        {
            maxBuyLab.text = maxNum.ToString();
        }

        EquipmentInfo info = new EquipmentInfo(curdate.itemList[0].eid, curdate.itemList[0].count, EquipmentBelongTo.PREVIEW, 0);

        if (ui != null)
        {
            ui.FillInfo(info);
        }
        if (uiCostIcon != null && costIcon != null)
        {
            costIcon.spriteName = curdate.icon;
            uiCostIcon.spriteName = curdate.icon;
        }
        if (nameLab != null && qualityLab != null && itemDesLab != null)
        {
            nameLab.text = info.ItemName;
            qualityLab.text = "[b]" + info.QualityName + info.FamilyName;
            // Turns the two-character sequence backslash-n in the description into real line
            // breaks.
            itemDesLab.text = info.Description.Replace("\\n", "\r\n");

        }

        if (buyNumLab != null && totalPrizeLab != null)
        {
            buyNumLab.text = "[b]" + buyNum.ToString();
            // The total is the first cost's count times the quantity; for example, 50 per unit at
            // quantity 3 shows 150.
            totalPrizeLab.text = "[b]" + curdate.costList[0].count * buyNum;
        }
    }



    /// <summary>
    /// With no allowance left, it only shows message 124. Below the ceiling the step is 1 until
    /// buyNum reaches 10, then 10 while that still fits: with a ceiling of 25 the value goes 1 to
    /// 10 by ones, then 20, then 21 up to 25. At the ceiling, buyNum is clamped to maxNum and
    /// message 166 is shown.
    /// </summary>
    public void AddBuyNum(GameObject go)
    {
        if (maxNum <= 0)
        {
            GameCenter.messageMng.AddClientMsg(124, _ =>
            {

            });

            return;
        }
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
        totalPrizeLab.text = "[b]" + (curdate.costList[0].count * buyNum).ToString();
    }

    /// <summary>
    /// Lowers the quantity one at a time and never below 1, even after it rose in steps of 10.
    /// </summary>
    public void ReduceBuyNum(GameObject go)
    {
        if (buyNum <= 1)
        {
            return;
        }

        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (curdate.costList[0].count * buyNum).ToString();
    }

    void SureBuy(GameObject go)
    {
        if (buyNum > 0)
        {
            GameCenter.arenaMng.C2S_AskNewArenaBuyShopInfo(curdate.id, buyNum);
            gameObject.SetActive(false);
        }
    }
}
