/*
 * Drives the arena main window. On Awake it wires the button handlers and sends three requests to
 * GameCenter.arenaMng, and the window redraws when the manager raises its events. Refresh copies
 * ArenaData into curData and from it fills the self panel, the challenge count and recovery timer,
 * the opponent slots (sorted by AreaComparer) and the inspire popup. Reward and task events only
 * update the red dots. Buttons either show a child popup, switch to a sub-window or send a
 * request.
 */
using UnityEngine;
using System.Collections;
using System;
using st.net.NetBase;
using System.Collections.Generic;

public class ArenaMainWnd : GUIBase {



    [Header("自己")]
    public ArenaSelfItemUI arenaSelfItemUI;


    [Header("对手")]
    public UIGrid grid;
    /// <summary>
    /// Opponent slots are filled in order by RefreshOpponent, and opponents beyond the array length
    /// are not shown, so the inspector length sets how many opponents can appear.
    /// </summary>
    public ArenaPlayerItemUI[] arenaPlayerItemUI = new ArenaPlayerItemUI[3];

    [Header("次数和恢复时间")]
    public UILabel challengeTimesLab;
    public UILabel maxTimesLab;
    public UITimer timerLab;
    public UIButton buyBtn;


    [Header("按钮")]
    public GameObject closeBtn;
    public GameObject ruleBtn;
    public GameObject topTenBtn;
    public GameObject inspireBtn;
    public GameObject changeBtn;
    public GameObject reportBtn;
    public GameObject rewardBtn;
    public GameObject taskBtn;
    public GameObject mallBtn;

    [Header("红点")]
    public GameObject taskRed;
    public GameObject rewardRed;
    public GameObject reportRed;

    [Header("小弹窗")]
    public StrideArenaRuleWnd StrideArenaRuleWnd;
    public ArenaTopTenSubWnd ArenaTopTenSubWnd;
    public ArenaInspireWnd ArenaInspireWnd;

    /// <summary>
    /// Snapshot of GameCenter.arenaMng.ArenaData, assigned only in Refresh. BuyArenaNum,
    /// OnClickChange and RefreshInspire read it, so they expect Refresh to have run at least once.
    /// </summary>
    private ArenaData curData;

    void Awake()
    {
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }

        if (buyBtn != null)
        {
            UIEventListener.Get(buyBtn.gameObject).onClick = BuyArenaNum;
        }

        if (ruleBtn != null)
        {
            UIEventListener.Get(ruleBtn).onClick = OnClickRule;
        }
        if(topTenBtn != null)
        {
            UIEventListener.Get(topTenBtn).onClick = OnClickTopTen;
        }
        if (inspireBtn != null)
        {
            UIEventListener.Get(inspireBtn).onClick = OnClickInspire;
        }
        if (changeBtn != null)
        {
            UIEventListener.Get(changeBtn).onClick = OnClickChange;
        }
        if (reportBtn != null)
        {
            UIEventListener.Get(reportBtn).onClick = OnClickReport;
        }
        if(rewardBtn != null)
        {
            UIEventListener.Get(rewardBtn).onClick = OnClickReward;
        }
        if(taskBtn != null)
        {
            UIEventListener.Get(taskBtn).onClick = OnClickTask;
        }
        if(mallBtn != null)
        {
            UIEventListener.Get(mallBtn).onClick = OnClickMall;
        }
        // These requests are sent once per Awake, and their replies are handled through the
        // manager's events that HandEvent binds to Refresh and RefreshRedPoint.
        GameCenter.arenaMng.C2S_AskArenaInfo();
        GameCenter.arenaMng.C2S_AskNewArenaRewardInfo();
        GameCenter.arenaMng.C2S_AskNewArenaPersonalInfo();


    }


    protected override void OnOpen()
    {
        base.OnOpen();
        
    }


	protected override void OnClose()
	{
		base.OnClose();
	}
	


    /// <summary>
    /// Each subscription added when _bind is true is removed with the same handler in the false
    /// branch, so an unbound window gets no further refresh calls.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.arenaMng.OnGetArenaEvent += Refresh;
            GameCenter.arenaMng.OnArenaRewardUpdate += RefreshRedPoint;
            GameCenter.arenaMng.OnArenaTaskUpdate += RefreshRedPoint;
        }
        else
        {
            GameCenter.arenaMng.OnGetArenaEvent -= Refresh;
            GameCenter.arenaMng.OnArenaRewardUpdate -= RefreshRedPoint;
            GameCenter.arenaMng.OnArenaTaskUpdate -= RefreshRedPoint;
        }
    }

    void OnClickClose(GameObject go)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.ARENENEW);
    }



    /// <summary>
    /// Buying an attempt costs base 1042 plus buyNum times 1043, and 1079 caps the price shown. For
    /// example, base 10, step 5 and two prior buys give 20, shown as the cap if the cap is lower.
    /// The diamond check uses the capped price.
    /// </summary>
    public void BuyArenaNum(GameObject _obj)
    {

        int curBuyNum = curData.buyNum;
        float maxCost = ConfigMng.Instance.GetParaRef(1079).val;
        // The float sum is truncated when cast to ulong; for example, base 10, step 5.5 and one
        // prior buy give 15.5, which is stored as 15.
        ulong cost = (ulong)(ConfigMng.Instance.GetParaRef(1042).val + curBuyNum * ConfigMng.Instance.GetParaRef(1043).val);
        // The prompt receives the number of attempts bought so far and the display price; only the
        // yes callback acts, and the no callback does nothing.
        GameCenter.messageMng.AddClientMsg(569, new string[] { curBuyNum.ToString(), ((float)cost > maxCost ? maxCost : (float)cost).ToString() }, _OnClickYesBackHandler =>
        {
            // When diamonds fall short of the capped price, a second prompt offers the recharge
            // screen; here the buy request is sent only when the player can pay.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < ((float)cost > maxCost ? (ulong)maxCost : cost))
            {
                GameCenter.messageMng.AddClientMsg(137, _ =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);

                }, _ =>
                {
                });
            }
            else
            {
                GameCenter.arenaMng.C2S_BuyArenaNum();
            }

        }, _OnClickNoBackHandler =>
        {

        });
    }

    void OnClickRule(GameObject go)
    {
        if(StrideArenaRuleWnd != null)
        {
            StrideArenaRuleWnd.gameObject.SetActive(true);
        }
    }

    void OnClickTopTen(GameObject go)
    {
        if(ArenaTopTenSubWnd != null)
        {
            ArenaTopTenSubWnd.gameObject.SetActive(true);
        }
    }

    void OnClickInspire(GameObject go)
    {
        if(ArenaInspireWnd != null)
        {
            ArenaInspireWnd.gameObject.SetActive(true);
            RefreshInspire();
        }
    }


    /// <summary>
    /// Besides the rank-under-10 block, a rank of 0 is let through. So rank 5 shows message 167 and
    /// stops, while rank 0 or any rank from 10 up sends the refresh request.
    /// </summary>
    void OnClickChange(GameObject go)
    {
        // 竞技场排名小于10，不能刷新对手
        if(curData.rank < 10 && curData.rank != 0 )
        {
            GameCenter.messageMng.AddClientMsg(167);
            return;
        }
        GameCenter.arenaMng.C2S_RefreshChallengers();
    }

    void OnClickReport(GameObject go)
    {
        SwitchToSubWnd(SubGUIType.ARENAREPORT);
    }

    void OnClickReward(GameObject go)
    {
        SwitchToSubWnd(SubGUIType.ARENAREWARD);
    }

    void OnClickTask(GameObject go)
    {
        SwitchToSubWnd(SubGUIType.ARENATASK);
    }

    void OnClickMall(GameObject go)
    {
        SwitchToSubWnd(SubGUIType.ARENAMALL);
    }


    /// <summary>
    /// Rebuilds the window from the manager's ArenaData; curData must be assigned first because
    /// RefreshOpponent and RefreshInspire read it.
    /// </summary>
    void Refresh()
    {
        curData = GameCenter.arenaMng.ArenaData;
        if (arenaSelfItemUI != null)
        {
            arenaSelfItemUI.SetData(curData);
        }


        challengeTimesLab.text = "[b]" + curData.challengeNum;
        // The maximum shown after the slash comes from config 1040 on every refresh, not from the
        // server data.
        maxTimesLab.text = "/" + ConfigMng.Instance.GetParaRef(1040).val.ToString();

        // A positive retime starts the countdown, and when it ends the label hides and arena info
        // is requested again; a retime of 0 or less just hides the timer.
        if (curData.retime > 0)
        {
            timerLab.gameObject.SetActive(true);
            timerLab.StartIntervalTimer(curData.retime);
            timerLab.onTimeOut = _ => {
                timerLab.gameObject.SetActive(false);
                GameCenter.arenaMng.C2S_AskArenaInfo();
            };
        }
        else
        {
            timerLab.gameObject.SetActive(false);
        }
        RefreshOpponent();
        RefreshInspire();
    }

    /// <summary>
    /// Every slot is hidden first so slots left from a longer earlier list don't stay visible. Then
    /// the enemies are sorted by ascending rank and slots are filled from index 0; with 5 enemies
    /// and 3 slots, the three smallest rank numbers are shown and the break skips the rest.
    /// </summary>
    void RefreshOpponent()
    {
        for (int i = 0; i < arenaPlayerItemUI.Length; i++)
        {
            if (arenaPlayerItemUI[i] != null)
            {
                arenaPlayerItemUI[i].gameObject.SetActive(false);
            }
        }
        // List.Sort reorders curData.enemyList itself rather than a copy.
        curData.enemyList.Sort(AreaComparer.Instance);
        for (int i = 0; i < curData.enemyList.Count; i++)
        {
            if (arenaPlayerItemUI.Length < i + 1)
            {
                break;
            }
            // Each slot receives the current challenge count, which its click handler uses to
            // choose between challenging and offering to buy attempts.
            arenaPlayerItemUI[i].SetData(curData.enemyList[i], curData.challengeNum);
            arenaPlayerItemUI[i].gameObject.SetActive(true);
        }
    }

    void RefreshInspire()
    {
        ArenaInspireWnd.Refresh(curData.inspireLv, 104);
    }

    /// <summary>
    /// The task dot follows ArenaTaskState alone, while the reward dot lights when either
    /// EveryRewardState or LimitRewardState is CanReceive.
    /// </summary>
    void RefreshRedPoint()
    {
        if(taskRed != null)
        {
            taskRed.SetActive(GameCenter.arenaMng.ArenaTaskState == ArenaRewardState.CanReceive);
        }

        if(rewardRed != null)
        {
            rewardRed.SetActive(GameCenter.arenaMng.EveryRewardState == ArenaRewardState.CanReceive || GameCenter.arenaMng.LimitRewardState == ArenaRewardState.CanReceive);
        }
    }
}

/// <summary>
/// Orders challenge_list entries by ascending rank for RefreshOpponent. A null on either side
/// compares as equal, and entries with the same rank return 0, so List.Sort may leave them in any
/// order.
/// </summary>
public class AreaComparer : IComparer<challenge_list>
{
    static AreaComparer instance;
    /// <summary>
    /// Creates one shared comparer on first access; the private constructor keeps other code from
    /// creating more.
    /// </summary>
    public static AreaComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AreaComparer();
            }
            return instance;
        }
    }

    private AreaComparer()
    {

    }

    public int Compare(challenge_list _x, challenge_list _y)
    {
        if (_x == null || _y == null)
        {
            return 0;
        }
        if (_x != null && _y != null)
        {
            int rankCompare = _x.rank.CompareTo(_y.rank);
            if (rankCompare != 0)
            {
                return rankCompare;
            }

            return rankCompare;
        }
        return 0;
    }
}
