/*
 * Mall sub-window that shows the entries of one mall type and drives their purchase and manual
 * refresh. MainMallWnd sets the type through UpdataMallType before opening it. OnOpen then asks
 * mallMng for data, and the answer arrives through OnRefreshMallEvent into RefreshMallList, which
 * filters the entries and passes them to the container. Item clicks come back through SetBuy,
 * which opens the deal confirmation.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 公共的商城窗口，显示各种物品
/// </summary>
public class NomalMallWnd : SubWnd
{
    /// <summary>
    ///放置商店物品的网格
    /// </summary>
    public NomalMallUIContainer uiContainer;
    public UIScrollView scrollView;
    public UIButton refreshBtn;
    public GameObject    refreshObj;
    public UITimer       nextRefreshTime;   //距下次刷新的时间
    public UILabel       nextRefreshPrice;  //下次刷新的价格

    protected ItemUI advItem;
    
    protected MallType curWndType;
    protected ItemUI confirmItem;

    protected int buyNum = 1;//临时的购买数量 
    protected st.net.NetBase.store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    protected int whichOne = -1;
    protected int maxNum;
    protected int resourceNum;  //拥有资源数
    protected int curSelect;                //当前选中商品序号

     public UILabel friendCoin;
    void Awake()
    {
        if (refreshBtn != null) UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        buyNum = 1;
        // Sends the open-time refresh for curWndType. The manual refresh in ClickRefresh uses a
        // different first argument.
        ShowFriendCoin();
        //刷新商城
        GameCenter.mallMng.C2S_AskRefresh(2007,(int)curWndType);

        scrollView.ResetPosition();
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
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseUpdate;
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseUpdate;
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
        }
    }

    protected void BaseUpdate(ActorBaseTag tag, int _value, bool _state)
    {
        switch (tag)
        {
            case ActorBaseTag.FriendCoin:
                ShowFriendCoin();
                break;
            default: break;
        }
    }
    private void ShowFriendCoin()
    {
        // The friend-coin label is only written in the FRIENDSHIP mall.
        if (curWndType == MallType.FRIENDSHIP)
        {
            friendCoin.text = GameCenter.mainPlayerMng.MainPlayerInfo.FriendCoinCount.ToString();
        }
    }
    /// <summary>
    /// 打开指定类型的物品商城
    /// </summary>
    public void UpdataMallType(MallType _type)
    {
        curWndType = _type;
        // Clears the previous selection. The data request itself waits for OnOpen.
        whichOne = -1;
        storeInfo = null;

        
    }
   
    /// <summary>
    /// 刷新商城物品回调
    /// </summary>
    /// <param name="mallID">编号</param>
    private void RefreshMallList(int mallID)
    {
        // The event carries a mall id that is compared with the cast mall type, so refreshes for
        // other malls are ignored.
        if (mallID != (int)curWndType)
        {
            return;
        }
        MallMngData mallDatas = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);//原始商城
        StoreRef mallref = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = mallref;

        // The refresh area is hidden when no auto-refresh time is set or the shop has no refresh
        // cost type.
        if (mallDatas.autoFreshTimes == 0 || curMallRef.refreshCostType == 0)
        {
            if(refreshObj != null) refreshObj.SetActive(false);
        }
        else
        {
            if (refreshObj != null) refreshObj.SetActive(true);
            if (nextRefreshTime != null)
            {
                // The countdown length is autoFreshTimes minus the player manager's CurTime. When
                // it runs out, the refresh area is hidden.
                nextRefreshTime.StartIntervalTimer((uint)(mallDatas.autoFreshTimes - GameCenter.mainPlayerMng.CurTime));
                nextRefreshTime.onTimeOut = _Obj => { if (refreshObj != null) refreshObj.SetActive(false); };
            }
            if (nextRefreshPrice != null)
            {
                nextRefreshPrice.text = "[b]" + curMallRef.refrshCost;
            }
        }
        List<st .net.NetBase.store_cell_info> tempList = new List<st.net.NetBase.store_cell_info>();
        for (int i = 0; i < mallDatas.mallCellDic.Count; i++)
        {
            StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)mallDatas.mallCellDic[i].config_id);
            // Entries whose cell config names a profession other than the player's are dropped. A
            // prof of 0 or a missing config keeps the entry.
            if (cellRef!=null&&cellRef.prof!=0 && cellRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                continue;
            }
            tempList.Add(mallDatas.mallCellDic[i]);
        }
        if (uiContainer != null)
        {
            // Rows of three, rounded up: 7 entries give 7 / 3 + 1 = 3 rows, and 6 entries give 2.
            uiContainer.MaxGridCount = tempList.Count % 3==0?tempList.Count / 3: tempList.Count / 3 + 1;
            uiContainer.RefreshItems(tempList, mallref, SetBuy);
        }

    }

    private void SetBuy(st.net.NetBase.store_cell_info info,int _index)
    {
        // Opens the deal confirmation with the chosen entry and the current mall type.
        GameCenter.messageMng.OpenDealConfirmWnd(info, (int)curWndType);
    }
    void OnDisable()
    {
        if (GameCenter.mallMng.openBuyWndUpdate != null)
        {
            GameCenter.mallMng.openBuyWndUpdate(false);
        }
    }

    /// <summary>
    /// 单击刷商城按钮
    /// </summary>
    private void ClickRefresh(GameObject go)
    {
        //如果不足，弹出提示，引导玩家购买
        if ((ulong)((long)curMallRef.refrshCost) > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
        { 
            //不足是否去充值
            GameCenter.messageMng.AddClientMsg(137,
                (object[] a) => { GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE); },
                (object[] a) => { return; });
        }
        else
        {
            // Otherwise message 136 shows the cost, and only its confirm sends the refresh
            // request.
            GameCenter.messageMng.AddClientMsg(136, new string[] { curMallRef.refrshCost.ToString()},
                (object[] a) => { 
                    //发送刷新商城数据
                    GameCenter.mallMng.C2S_AskRefresh(2008, (int)curWndType);
                },
                (object[] a) => { return; });
        }
    }
}
