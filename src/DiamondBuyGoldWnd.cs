/*
 * Runs the window for exchanging diamonds for gold. Opening sends a count request through the
 * inventory manager. While events are bound, that manager's success event calls Refresh, which
 * redraws the whole window from the exchange info, the current buy-gold config row and the VIP
 * purchase limit. The buy button sends a free exchange when free times remain; otherwise it checks
 * the diamond balance first. One close button closes the window, and the other only hides the
 * gold-change tween.
 */
using UnityEngine;

public class DiamondBuyGoldWnd : GUIBase
{
    public UILabel timeLab;
    public UILabel numLab;
    public UILabel diamond;
    public UITimer timeCount;
    public UILabel gold;
    public GameObject CloseBtn;                     //关闭窗口按钮
    public UIButton BuyBtn;                         //点击购买按钮
    public UIButton colseBtn;                       //关闭按钮
    public GameObject haveObj;                      //有次数的情况下显示
    public GameObject noneObj;                      //没有次数的情况下显示
    public GameObject effect;                       //领取成功的特效
    public TweenAlphaAllChild obj;                  //黄金数量变化特效
    public UILabel NumLab;                          //黄金数量
    /// <summary>
    /// Gold amount saved by the previous Refresh; NumLab is set from it before the new coin value
    /// is read, so the label shows the earlier amount while the tween plays.
    /// </summary>
    private ulong CurGoldNum;                       //当前拥有的黄金数量

    void Awake()
    { 
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        if (CloseBtn != null)
        {
            UIEventListener.Get(CloseBtn).onClick = CloseDiamondBuyGoldWnd;
        }

        if (BuyBtn != null)
        {
            UIEventListener.Get(BuyBtn.gameObject).onClick = DiamondBuyGold;
        }

        if (colseBtn != null)
        {
            UIEventListener.Get(colseBtn.gameObject).onClick = ColseBtnWnd;
        }
    }

    void OnDisable()
    {
        // Also unbinds here, so the handler is removed whenever the window is disabled; removing a
        // handler that is not attached does nothing to a C# event.
        GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= Refresh;
    }

    void Refresh()
    {
        // Status 1 is handled as a successful exchange: the effect is turned off and on again so
        // it restarts, and the tween is rewound before it plays forward.
        if (GameCenter.inventoryMng.exchangeinfo.status == 1)
        {
            effect.SetActive(false);
            effect.SetActive(true);
            if (NumLab != null)
            {
                NumLab.text = CurGoldNum.ToString();
            }

            if (obj != null)
            {
                obj.gameObject.SetActive(true);
                obj.ResetToBeginning();
                obj.PlayForward();
            }
        }
        else
        {
            if (obj != null)
            {
                obj.gameObject.SetActive(false);
            }
        }

        int curVipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
        int maxBuyTimes = ConfigMng.Instance.GetVipRef(curVipLevel).buyGoldTimes;
        int usedTimes = GameCenter.inventoryMng.Times;
        int freeTimes = (int)GameCenter.inventoryMng.exchangeinfo.free_times;
        // Buying is offered while one more purchase stays within the VIP limit or a free exchange
        // remains. Example: limit 5 and used 4 gives 5 <= 5, so haveObj shows; with used 5,
        // noneObj shows unless free times are above zero.
        if (usedTimes + 1 <= maxBuyTimes || freeTimes > 0)
        {
            haveObj.SetActive(true);
            noneObj.SetActive(false);
        }
        else
        {
            haveObj.SetActive(false);
            noneObj.SetActive(true);
        }

        BuyGoldRef curInfo  = GameCenter.inventoryMng.CurBuyGoldRef;
        if (curInfo != null)
        {
            if (curInfo.diamondCost != 0)
            {
                diamond.text = curInfo.diamondCost.ToString();
            }
            else
            {
                diamond.text = ConfigMng.Instance.GetTextReplaceConfigRef(125).textReplace;//"免费"
            }

            if(GameCenter.inventoryMng.exchangeinfo.free_times <= 0)
            {
                // Time left until re_time, measured against the player's current time; the timer
                // is hidden when this is zero or less, and on timeout the price label switches to
                // the free text.
                long timeCountEnd = GameCenter.inventoryMng.exchangeinfo.re_time - GameCenter.mainPlayerMng.CurTime;
                timeCount.gameObject.SetActive(timeCountEnd > 0);
                timeCount.StartIntervalTimer((int)timeCountEnd);
                timeCount.onTimeOut = (obj) =>
                {
                    timeCount.gameObject.SetActive(false);
                    diamond.text = ConfigMng.Instance.GetTextReplaceConfigRef(125).textReplace;//"免费"
                };
            }
            else
            {
                timeCount.gameObject.SetActive(false);
                diamond.text = ConfigMng.Instance.GetTextReplaceConfigRef(125).textReplace;//"免费"
            }
            
            gold.text = GameCenter.inventoryMng.exchangeinfo.coin.ToString();
            CurGoldNum = GameCenter.inventoryMng.exchangeinfo.coin;

            if(GameCenter.inventoryMng.exchangeinfo.free_times <= 0)
            {
                // With no free times, the label shows the config row's time plus the total count;
                // otherwise parameter 1082 takes the place of the row's time.
                timeLab.text = curInfo.time + "(+" + GameCenter.inventoryMng.exchangeinfo.total_times + ")";
            }
            else
            {
                timeLab.text = ConfigMng.Instance.GetParaRef(1082).val + "(+" + GameCenter.inventoryMng.exchangeinfo.total_times + ")";
            }

            numLab.text = (GameCenter.inventoryMng.Times) + "/" + maxBuyTimes;
        }
        
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.inventoryMng.C2S_DiamondBuyGoldCount();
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
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= Refresh;
        }
    }

    //点击购买
    public void DiamondBuyGold(GameObject go)
    {
        // A free exchange skips the balance check; the paid path returns without a message when no
        // config row is loaded.
        if(GameCenter.inventoryMng.exchangeinfo != null && GameCenter.inventoryMng.exchangeinfo.free_times > 0)
        {
            GameCenter.inventoryMng.C2S_DiamondBuyGold();
        }
        else
        {
            BuyGoldRef curInfo = GameCenter.inventoryMng.CurBuyGoldRef;
            if (curInfo == null)
            {
                return;
            }

            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (ulong)curInfo.diamondCost)
            {
                GameCenter.inventoryMng.C2S_DiamondBuyGold();
            }
            else
            {
                // Message 137 gets a confirm handler that opens the recharge page and an empty
                // cancel handler.
                GameCenter.messageMng.AddClientMsg(137,
                    (arg) =>
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
                        }, 
                    (arg1) =>
                        { }
                    );
            }
        }
    }

    //关闭
    public void CloseDiamondBuyGoldWnd(GameObject go)
    {
        TryClose();
    }

    //关闭按钮
    public void ColseBtnWnd(GameObject _obj)
    {
        // Only hides the gold tween; the window stays open.
        if (obj != null)
        {
            obj.gameObject.SetActive(false);
        }
    }

}
