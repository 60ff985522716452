/*
 * Runs the first-recharge reward window. On open it asks the recharge-reward manager for data, and
 * that manager's first-charge events call Refresh. Refresh picks the tier record to show, sets
 * which buttons are visible, prints three price labels and fills the reward grid through HideItems
 * and RefItem. Each tier button sends a recharge request for the grade stored in the current
 * record and sets GameCenter.recharging, which OnClose clears. The receive button claims the
 * current record's reward unless the bag is full, and each click handler reads curChargeInfo, so a
 * Refresh must have set it first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeFirstWnd : GUIBase
{
    public UILabel TitleLab;

    public UIButton LeftBtn;
    public UILabel LeftLab;
    public UILabel LeftDesLab;

    public UIButton RightBtn;
    public UILabel RightLab;
    public UILabel RightDesLab;

    public UIButton BottomBtn;
    public UILabel BottomLab;
    public UILabel BottomDesLab;

    public UIButton ReceiveBtn;

    public UIButton GoRechargeBtn;

    public UnityEngine.GameObject BtnCollection;

    public UIButton ColseObj;

    public UIGrid grid;

    public SingleChargeFirstItem itemui;

    /// <summary>
    /// Tier record chosen by Refresh; when no branch assigns it, the window keeps showing the
    /// record found last time.
    /// </summary>
    protected FirstChargeInfo curChargeInfo;

    /// <summary>
    /// Reward slots reused by position across refreshes; slots beyond the current reward count stay
    /// hidden.
    /// </summary>
    List<SingleChargeFirstItem> items = new List<SingleChargeFirstItem>();
    /// <summary>
    /// Reward list for the player's profession; it keeps its previous value when the profession
    /// matches none of the three cases.
    /// </summary>
    List<EquipmentInfo> equi = new List<EquipmentInfo>();

    void Awake( )
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        if ( ColseObj != null )
        {
            UIEventListener.Get( ColseObj.gameObject ).onClick = OnCloseWnd;
        }

        if( LeftBtn != null )
        {
            UIEventListener.Get( LeftBtn.gameObject).onClick = OnClickLeftBtn;
        }

        if(RightBtn != null)
        {
            UIEventListener.Get(RightBtn.gameObject).onClick = OnClickRightBtn;
        }
        if(BottomBtn != null)
        {
            UIEventListener.Get(BottomBtn.gameObject).onClick = OnClickBottomBtn;
        }
        if(ReceiveBtn != null)
        {
            UIEventListener.Get(ReceiveBtn.gameObject).onClick = OnClickReceiveBtn;
        }
        if(GoRechargeBtn != null)
        {
            UIEventListener.Get(GoRechargeBtn.gameObject).onClick = OnClickGoRecharge;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // The reply arrives later, and Refresh runs only when the manager raises one of the events
        // bound in HandEvent.
        GameCenter.rechargeRewardMng.C2S_RequestRecharge();
    }

    protected override void OnClose()
    {
        GameCenter.recharging = false;
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        // Adding and removing the same Refresh handler under one flag keeps the window from
        // staying attached to the manager once it is unbound.
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent += Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= Refresh;
        }
    }

    void OnClickLeftBtn(UnityEngine.GameObject _obj)
    {
        // Set before the request and cleared only in OnClose, so it stays true for the rest of the
        // time the window is open.
        GameCenter.recharging = true;
        GameCenter.rechargeMng.C2S_RequestRecharge(curChargeInfo.RECHARGEGRADEONE);
    }

    void OnClickRightBtn(UnityEngine.GameObject _obj)
    {
        GameCenter.recharging = true;
        GameCenter.rechargeMng.C2S_RequestRecharge(curChargeInfo.RECHARGEGRADETWO);
    }

    void OnClickBottomBtn(UnityEngine.GameObject _obj)
    {
        GameCenter.recharging = true;
        GameCenter.rechargeMng.C2S_RequestRecharge(curChargeInfo.RECHARGEGRADETHREE);
    }

    void OnClickGoRecharge(UnityEngine.GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP);
    }
    
    void OnClickReceiveBtn(UnityEngine.GameObject _obj)
    {
        // A full bag stops the claim before any request is sent and shows client message 502
        // instead.
        if(GameCenter.inventoryMng.IsBagFull)
        {
            GameCenter.messageMng.AddClientMsg( 502 );
            return;
        }
        GameCenter.rechargeRewardMng.C2S_RequestFirstAgain(curChargeInfo);
    }

    void OnCloseWnd( UnityEngine.GameObject _go )
    {
        TryClose( );
    }

    void Refresh()
    {
        // With no recharge yet, tier record 1 is shown and button visibility is left as it was.
        // With state 0 the current tier is shown with only the receive button. With state 1 or 2
        // the next tier is shown, so ChargeFirstID 2 finds record 3, while an ID of 4 or more
        // keeps the previous record. Every lookup also requires SORT 1, and Find gives null when
        // nothing matches.
        if(GameCenter.rechargeRewardMng.ChargeTimes < 1)
        {
            curChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find((info) => { return info.id == 1 && info.SORT == 1; });
        }
        else if(GameCenter.rechargeRewardMng.ChargeFirstID >=1)
        {
            if(GameCenter.rechargeRewardMng.FirstRewardState == 0)
            {
                curChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => { return info.id == GameCenter.rechargeRewardMng.ChargeFirstID && info.SORT == 1; });
                BtnCollection.SetActive(false);
                ReceiveBtn.gameObject.SetActive(true);
                GoRechargeBtn.gameObject.SetActive(false);
            }
            else if(GameCenter.rechargeRewardMng.FirstRewardState == 2 || GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                if(GameCenter.rechargeRewardMng.ChargeFirstID < 4)
                {
                    curChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find((info) => { return info.id == GameCenter.rechargeRewardMng.ChargeFirstID + 1 && info.SORT == 1; });
                }
                BtnCollection.SetActive(true);
                ReceiveBtn.gameObject.SetActive(false);
                GoRechargeBtn.gameObject.SetActive(true);
            }
            else
            {
                Debug.Log("首充后台发送的领取状态异常");
            }
        }
        if(curChargeInfo != null)
        {
            TitleLab.text = curChargeInfo.Des;
            TextReplaceConfigRef _text = ConfigMng.Instance.GetTextReplaceConfigRef(105);

            // Amounts are divided by 100 before being placed at #0# in text template 105, so a
            // stored 600 shows as "6" and 650 as "6.5".
            LeftLab.text = _text.textReplace.Replace("#0#", (curChargeInfo.MONEYONE / 100.0f).ToString());
            LeftDesLab.text = curChargeInfo.TEXTONE.ToString();

            RightLab.text = _text.textReplace.Replace("#0#", (curChargeInfo.MONEYTWO / 100.0f).ToString());
            RightDesLab.text = curChargeInfo.TEXTTWO.ToString();

            BottomLab.text = _text.textReplace.Replace("#0#", (curChargeInfo.MONEYTHREE / 100.0f).ToString());
            BottomDesLab.text = curChargeInfo.TEXTTHREE.ToString();

            // Hiding every slot first means a tier with fewer rewards than the last one leaves no
            // stale slots visible.
            HideItems();
            RefItem(curChargeInfo);
        }
        else
        {
            Debug.Log("当前所处充值档数数据为null");
        }
    }

    void RefItem(FirstChargeInfo _info)
    {
        // Chooses one of three reward lists by profession.
        switch (GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
        {
            case (int)PropProfType.WAR:
                equi = _info.REWARDLIST1;
                break;
            case (int)PropProfType.SORC:
                equi = _info.REWARDLIST2;
                break;
            case (int)PropProfType.TAOS:
                equi = _info.REWARDLIST3;
                break;
        }

        for(int index = 0; index < equi.Count; ++index)
        {
            if(items.Count <= index)
            {
                SingleChargeFirstItem item = itemui.CreatNew(grid.transform);
                items.Add(item);           
            }

            // Reward i is paired with effect flag i, so a slot is shown and filled only when both
            // lists have the same length. Otherwise the slot is still created but stays hidden
            // from HideItems.
            if(_info.REWARDEFF.Count == equi.Count)
            {
                items[index].gameObject.SetActive(true);
                items[index].SetData(equi[index], _info.REWARDEFF[index]);
            }
           
            if (grid != null)
            {
                // Reposition runs once per reward inside the loop and not at all when the list is
                // empty.
                grid.Reposition();
            }
        }
    }

    void HideItems()
    {
        for (int i = 0; i < items.Count; ++i)
        {
            if (items[i] != null)
            {
                items[i].gameObject.SetActive(false);
            }
        }
    }
}
