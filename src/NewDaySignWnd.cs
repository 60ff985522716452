/*
 * Runs the daily sign-in panel. Opening asks the server for sign-in data. Each CheckRewardEvent
 * runs Refresh, which updates the count text and the claim marker, scrolls the view, and starts a
 * repeating invoke that builds up to 30 day cells in gride. Claiming checks bag space and the VIP
 * level the current day needs; a lower VIP level opens a confirm pane whose buttons either claim
 * anyway or switch to the recharge UI.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///     每日签到界面
/// </summary>
public class NewDaySignWnd : SubWnd
{
    public UILabel repeateCheckLabel;
    public NewDailyCheckItemUI dailyCheckItemUI;//得奖励物品
    public GameObject getObj;
    public UIButton getBtn;
    public UIGrid gride;
    public UIGrid cumulativeSigngride;//累计签到
    public UIScrollView view;
    public GameObject SecondConfirmPane;//二次确认窗口
    public UILabel DesLab;
    public UIButton RechargeBtn;//前往充值
    public UIButton GetBtn;//签到领取
    /// <summary>
    /// The 1-based day of the next sign-in, set in Refresh as StageCheckCount + 1; it is also the
    /// key into checkInfoDic.
    /// </summary>
    private int NewIndex;
    /// <summary>
    /// Day cells by 0-based index; cell j shows day j + 1.
    /// </summary>
    protected Dictionary<int, NewDailyCheckItemUI> itemUIDic = new Dictionary<int, NewDailyCheckItemUI>();


    private void Awake()
    {
        if(getBtn!=null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = ClickGetReward;
        }
        if(RechargeBtn!=null)
        {
            UIEventListener.Get(RechargeBtn.gameObject).onClick = ClickRechargeReward;
        }
        if(GetBtn!=null)
        {
            UIEventListener.Get(GetBtn.gameObject).onClick = ClickConfrimGetReward;
        }
    }
    
    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.dailyActivityMng.C2S_AskCheckData();

    }

    protected override void OnClose()
    {
        base.OnClose();
        
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        
            if(_bind)
            {
                GameCenter.dailyActivityMng.CheckRewardEvent += Refresh;
            }
            else
            {
                GameCenter.dailyActivityMng.CheckRewardEvent -= Refresh;
            }
       
    }

    private void Refresh()
    {
        // Example: 3 sign-ins so far give NewIndex 4, so the claim marker moves under cell 3.
        NewIndex = GameCenter.dailyActivityMng.StageCheckCount + 1;
        RefreshStageSignNum();
        SetUIPanelVisiual();
        // Cells are built by a repeating invoke every 0.1 s, starting at once, which
        // RefreshdailyCheckItemUI cancels when it reaches index 30.
        InvokeRepeating("CreateDailyCheckItemUI", 0.0f, 0.1f);
    }
    void CreateDailyCheckItemUI()
    {
        RefreshdailyCheckItemUI(4);
    }

    private void RefreshdailyCheckItemUI(int _index)
    {
        // The bound re-reads itemUIDic.Count, which grows with each Add, so while new cells are
        // being created the bound moves with j and a single call keeps going until j reaches 30.
        for (int i = _index, j = itemUIDic.Count; j < itemUIDic.Count + i; j++)
        {
            // 30 is the cell limit; reaching it stops the repeating invoke.
            if(j >= 30)
            {
                CancelInvoke("CreateDailyCheckItemUI");
                break;
            }
            if(!itemUIDic.ContainsKey(j))
            {
                NewDailyCheckItemUI UI = CreateNew(j);
                if(UI != null)
                {
                 UI.gameObject.SetActive(true);
                }
              
                itemUIDic.Add(j,UI );
            }

            // getObj is reparented to the current day's cell and centred on it.
            if (j + 1 == NewIndex && getObj != null)
            {
                getObj.transform.parent = itemUIDic[j].transform;
                getObj.transform.localPosition = Vector3.zero;
            }

            if (itemUIDic[j] != null)
            {
                itemUIDic[j].Day = j + 1;
            }
        }
        gride.repositionNow = true;
    }
    protected NewDailyCheckItemUI CreateNew(int _index)
    {
        NewDailyCheckItemUI obj = GameObject.Instantiate(dailyCheckItemUI);
        Transform parent = gride.gameObject.transform;
        if (obj != null)
        {
            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
        }
        
        return obj;
    }

    protected void SetUIPanelVisiual()
    {
        int days = GameCenter.dailyActivityMng.StageCheckCount;
        // With more than 15 sign-ins and a vertically scrolling view, the drag amount is set to
        // (0.01, 1), which moves the list to its far vertical end.
        if (days > 15 && view.shouldMoveVertically)
        {
            if (view != null)
            {
                view.SetDragAmount(0.01f, 1f, false);
            }

        }
    }

    private void RefreshStageSignNum()
    {
        int signNum = GameCenter.dailyActivityMng.StageCheckCount;
        if (repeateCheckLabel != null)
        {
            TextReplaceConfigRef _textReplaceRef = ConfigMng.Instance.GetTextReplaceConfigRef(111);
            if (_textReplaceRef != null)
            {
                // Text entry 111 holds a #0# placeholder that receives the sign-in count.
                repeateCheckLabel.text = _textReplaceRef.textReplace.Replace("#0#", signNum.ToString());
            }
        }
        if (getObj != null)
        {
            // The claim marker shows only while today's reward has not been received.
            getObj.SetActive(!GameCenter.dailyActivityMng.IsReceive);
        }

    }
    
  
    public void ClickGetReward(GameObject _obj)
    {
        // A full bag stops the claim with client message 502 before any request is sent.
        if (GameCenter.inventoryMng.IsBagFull)
        {
            GameCenter.messageMng.AddClientMsg(502);
            return;
        }
        NewDailyCheckInfo info=null;
        if(GameCenter.dailyActivityMng.checkInfoDic.ContainsKey(NewIndex))
        {
            info = GameCenter.dailyActivityMng.checkInfoDic[NewIndex];
        }
        if (info == null)
        {
            return;
        }
        // The request is sent only when the VIP level meets the day's VipLev; otherwise text entry
        // 110 gets the current level in #0# and the required level in #1#.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel >= info.VipLev)
        {

            GameCenter.dailyActivityMng.C2S_AskCheckRewardNowDay();
        }
        else
        {
            SecondConfirmPane.SetActive(true);
            TextReplaceConfigRef _textReplaceRef = ConfigMng.Instance.GetTextReplaceConfigRef(110);
            if (_textReplaceRef != null)
            {
                string Str = _textReplaceRef.textReplace.Replace("#0#", GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel.ToString());
                DesLab.text = Str.Replace("#1#", info.VipLev.ToString());
            }
        }
    }
    public void ClickConfrimGetReward(GameObject obj)
    {
        SecondConfirmPane.SetActive(false);
        GameCenter.dailyActivityMng.C2S_AskCheckRewardNowDay(); 
    }
    public void ClickRechargeReward(GameObject obj)
    {
        SecondConfirmPane.SetActive(false);
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GUIType.NONE);
    }
}
