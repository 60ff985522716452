/*
 * Arena tab: opening it asks the server for arena info and fills the player's head, frame and
 * reincarnation badge, and HandEvent binds arena events so each reply runs RefreshTime.
 * RefreshTime stores ArenaData in curData and redraws rank, challenge counts, timers, opponents
 * and rank rewards. The click handlers read curData, so they expect a reply to have come first.
 * They mostly send requests or show client messages, some of which lead to the recharge window.
 * allItems pools the reward icons by index across refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class ArenaSubWnd : SubWnd {

    public UISprite headIcon;
    public UISprite headBgIcon;
    public UISprite headStageIcon;
    public UILabel rankLab;
    public UILabel UnRank;
    public UILabel timeNumLab;
    public UITimer seasonTimeLab;
    public UILabel TimesLab;
    public UILabel maxTimesLab;
    public UITimer timerLab;
    public ArenaItem[] items = new ArenaItem[3];

    public UIButton buyBtn;
    public GameObject noRankObj;
    public UIGrid rewardFather;
    public GameObject adversoryBtn;
    
    private Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();
    protected ArenaData curData;
    
    public UIButton setTeamBtn;
    public GameObject setTeamPanelObj;
    public GameObject redPoint;

    //竞技场季后赛奖励部分 
    [HeaderAttribute("竞技场季后赛奖励部分")]
    public UIButton seasonRewardsBtn;
    public GameObject seasonRewardsObj;
    public UIButton closeBtn;

    /// <summary>
    /// Wires the button handlers once; seasonRewardsBtn and closeBtn show and hide the same season
    /// reward panel.
    /// </summary>
    void Awake()
    {
        if (adversoryBtn != null)
        {
            UIEventListener.Get(adversoryBtn).onClick = ClickChangeChallengers;
        }
        if (buyBtn != null)
        {
            UIEventListener.Get(buyBtn.gameObject).onClick = BuyArenaNum;
        }
        if (seasonRewardsBtn != null)
        {
            UIEventListener.Get(seasonRewardsBtn.gameObject).onClick = x =>
            {
                if (seasonRewardsObj != null)
                {
                    seasonRewardsObj.SetActive(true);
                }
            };
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = x =>
            {
                if (seasonRewardsObj != null)
                {
                    seasonRewardsObj.SetActive(false);
                }
            };
        }
        if (setTeamBtn != null)
        {
            UIEventListener.Get(setTeamBtn.gameObject).onClick = x =>
            {
                setTeamPanelObj.SetActive(true);
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The info request goes out first; rank, counts and opponents are only drawn when the
        // reply fires OnGetArenaEvent.
        GameCenter.arenaMng.C2S_AskArenaInfo();
        if (GameCenter.reincarnationMng != null)
        {
            int num = GameCenter.reincarnationMng.GetTime;
            // The badge comes from the reward row for the player's reincarnation count and
            // profession; the head icons only change when reincarnationMng exists.
            ReincarnationRewardRef res = ConfigMng.Instance.GetReincarnationRewardRef(num, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
            if (headIcon != null)
            {
                headIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
            }
            if (headBgIcon != null)
            {
                headBgIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.frameIcon;
            }
            if (headStageIcon != null)
            {
                headStageIcon.spriteName = res.badge;
            }
        }
        setRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Binding and unbinding must stay paired so the three handlers do not pile up on the managers'
    /// events across opens.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.arenaMng.OnChallengersChangeEvent += RefreshOpponent;
            GameCenter.arenaMng.OnGetArenaEvent += RefreshTime;
            GameCenter.mainPlayerMng.UpdateRedPointFun += setRedPoint;
        }
        else
        {
            GameCenter.arenaMng.OnGetArenaEvent -= RefreshTime;
            GameCenter.arenaMng.OnChallengersChangeEvent -= RefreshOpponent;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= setRedPoint;
        }
    }

    void setRedPoint()
    {
        if (redPoint != null)
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SetArenaTeam));
        }
    }
    /// <summary>
    /// 刷新次数及倒计时及内容
    /// </summary>
    void RefreshTime()
    {
        curData = GameCenter.arenaMng.ArenaData;
        // Rank 0 means unranked: UnRank and noRankObj show and the rank rewards are not drawn.
        if (curData.rank > 0)
        {
            rankLab.text = "[b]" + curData.rank;
            rankLab.gameObject.SetActive(true);
            UnRank.gameObject.SetActive(false);
        }
        else
        {
            UnRank.gameObject.SetActive(true);
            rankLab.gameObject.SetActive(false);
        }
        // overtime is retime minus CurTime floored at 0; with retime 500 and CurTime 620 it is
        // -120, so the season timer starts at 0.
        int overtime = curData.retime - GameCenter.mainPlayerMng.CurTime;
        if (overtime < 0)
        {
            overtime = 0;
        }
        seasonTimeLab.StartIntervalTimer(overtime);
        TimesLab.text = "[b]" + curData.challengeNum;
        maxTimesLab.text = "/" + ConfigMng.Instance.GetParaRef(1040).val.ToString();
        // When this timer ends it hides itself and asks for arena info again, so a fresh reply
        // reruns this method.
        if (curData.retime > 0)
        {
            timerLab.gameObject.SetActive(true);
            timerLab.StartIntervalTimer(curData.retime);
            timerLab.onTimeOut = x =>
            {
                timerLab.gameObject.SetActive(false);
                GameCenter.arenaMng.C2S_AskArenaInfo();
            };
        }
        else
        {
            timerLab.gameObject.SetActive(false);
        }
        // Opponents are redrawn here as well as on OnChallengersChangeEvent.
        RefreshOpponent();
        // Every pooled reward icon is hidden first so a rank with fewer rewards than before leaves
        // no old icons; keys run 0 to Count - 1, matching how RefreshReward adds them.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        if (noRankObj != null)
        {
            noRankObj.SetActive(curData.rank == 0);
        }
        if (curData.rank != 0)
        {
            RefreshReward();
        }
    }
    /// <summary>
    /// 刷新奖励
    /// </summary>
    void RefreshReward()
    {
        // Rewards are looked up by the exact rank; icon i is reused from allItems or created under
        // rewardFather on first need, then the grid is repositioned.
        ArenaRewardRef arenaRewardRef = ConfigMng.Instance.GetArenaRewardRef(curData.rank);
        if (arenaRewardRef == null) { Utils.DebugLog("null"); }
        if (arenaRewardRef != null)
        {
            for (int i = 0; i < arenaRewardRef.rewardList.Count; i++)
            {
                EquipmentInfo _equipmentInfo = new EquipmentInfo(arenaRewardRef.rewardList[i].eid, arenaRewardRef.rewardList[i].count, EquipmentBelongTo.PREVIEW, 0);
                if (!allItems.ContainsKey(i))
                {
                    ItemUI itemUI = ItemUI.CreatNew(rewardFather.transform, Vector3.zero, Vector3.one);
                    itemUI.FillInfo(_equipmentInfo);
                    allItems[i] = itemUI;
                    allItems[i].gameObject.SetActive(true);
                }
                else
                {
                    allItems[i].FillInfo(_equipmentInfo);
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (rewardFather != null)
            {
                rewardFather.Reposition();
            }
        }
        else
        {
            Debug.LogError("掉落表找不到配置ID为：" + curData.rank + "的配置，为0请检查竞技场配表");
        }
    }

    /// <summary>
    /// 刷新对手
    /// </summary>
    void RefreshOpponent()
    {
        // All opponent slots are hidden, the enemy list is sorted in place with AreaComparer, and
        // only the first items.Length enemies are shown, so extra enemies are dropped. Each slot
        // also gets the remaining challenge count.
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] != null)
            {
                items[i].gameObject.SetActive(false);
            }
        }
        
        curData.enemyList.Sort(AreaComparer.Instance);

        for (int i = 0; i < curData.enemyList.Count; i++)
        {
            if (items.Length < i + 1)
            {
                break;
            }
            items[i].SetData(curData.enemyList[i], curData.challengeNum);
            items[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    /// <param name="obj"></param>
    public void ClickRank(GameObject obj)
    {
        // Sets ARENE as the window to come back to before opening the arena ranking.
        InventoryUtility.SetNextWndType(GUIType.ARENE);
        GameCenter.rankingMng.OpenRankingWndByType(RankingButtonType.Arena, RankingDataType.Arena);
    }

    /// <summary>
    /// 挑战记录
    /// </summary>
    /// <param name="obj"></param>
    public void ClickRecord(GameObject obj)
    {
        GameCenter.arenaMng.C2S_AskRecord();
    }

    /// <summary>
    /// 换一批或者重置
    /// </summary>
    /// <param name="obj"></param>
    public void ClickChangeChallengers(GameObject obj)
    {
        // Ranks 1 to 14 get client message 167 and no request; rank 0 or 15 and above asks the
        // server for new challengers. For example, rank 9 is stopped and rank 20 is sent.
        if (curData.rank < 15 && curData.rank != 0)
        {
            GameCenter.messageMng.AddClientMsg(167);
            return;
        }
        GameCenter.arenaMng.C2S_RefreshChallengers();
       
    }
    /// <summary>
    /// 清空cd
    /// </summary>
    public void ResetTime()
    {
        // Bound and unbound diamonds are added together for this check; below 30, the message's
        // confirm sets ARENE as the return window and opens CHARGEVIP instead of sending the
        // reset.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < 30)
        {
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] obj)
            {
                InventoryUtility.SetNextWndType(GUIType.ARENE);
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP);
            });
            return;
        }
        GameCenter.arenaMng.C2S_AskResetCD();
    }
    /// <summary>
    /// 购买领取次数
    /// </summary>
    public void BuyArenaNum(GameObject _obj)
    {
        // The cost grows by param 1043 for each earlier purchase: with param 1042 = 10, param 1043
        // = 5 and 2 buys so far it is 10 + 2 × 5 = 20, before the cap.
        int curNum = curData.buyNum;
        float maxCost = ConfigMng.Instance.GetParaRef(1079).val;
        ulong cost = (ulong)(ConfigMng.Instance.GetParaRef(1042).val + curNum * ConfigMng.Instance.GetParaRef(1043).val);
        // The dialog shows the cost capped at param 1079, and the diamond check below compares the
        // same capped cost with unbound diamonds only.
        string[] content = { curNum.ToString(), (cost > maxCost ? maxCost : cost).ToString() };
        // Message 569 gets the buy count and the capped cost. The request is only sent from its
        // confirm callback, and too few diamonds turns that into message 137 with a recharge
        // shortcut.
        GameCenter.messageMng.AddClientMsg(569, content, delegate(object[] obj) {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < (cost > maxCost ? maxCost : cost))
            {
                GameCenter.messageMng.AddClientMsg(137, delegate(object[] obj2)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
                }, delegate(object[] o)
                {
                });
                return;
            }
            GameCenter.arenaMng.C2S_BuyArenaNum();

        }, delegate(object[] obj) { });
    }
}
