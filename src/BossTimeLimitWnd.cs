/*
 * Main window for the limited-time boss activity. Awake wires the buttons and toggles, then loads
 * activity text row 1, whose function field picks the dungeon by type. OnOpen asks
 * bossTimeLimitMng for that dungeon's info and for the LIMITBOSS rank list. The UI is filled only
 * by handlers bound in HandEvent: Refresh sets the challenge count, button states and opening-time
 * text, and RefreshRankLIstInfo fills the player's own rank row. Two toggles switch between the
 * reward and rank sub-windows, and buying extra attempts goes through a confirm message and a
 * diamond check before the request is sent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BossTimeLimitWnd : GUIBase
{
    [Header("关闭按钮")]
    public UIButton closeBtn;
    [Header("查看规则")]
    public UIButton lookRuleBtn;
    public GameObject ruleWnd;
    [Header("活动开启时间")]
    public UILabel openFunctionTime;
    [Header("挑战次数")]
    public UILabel challengeNum;
    [Header("挑战按钮")]
    public UIButton goChallengeBtn;
    [Header("购买次数按钮")]
    public UIButton goBuyBtn;
    [Header("查看奖励和伤害排行按钮")]
    public UIToggle[] toggleColl = new UIToggle[2];
    [Header("自己的排行")]
    public UILabel mySelfRank;
    [Header("自己的名字")]
    public UILabel mySelfName;
    [Header("自己的伤害")]
    public UILabel mySelfHurt;


    private DungeonRef curDungeon;
    private ActivityTextRef text;
    /// <summary>
    /// Latest info taken from the manager in Refresh; GoBuyNum reads its purchase count from here,
    /// so Refresh must have run at least once first.
    /// </summary>
    protected BossTimeLimitInfo curinfo;

    protected void Awake()
    {
        mutualExclusion = true;
        curSubGUIType = SubGUIType.ENTOURAGE_BRIEF;
        if(closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        if (null != lookRuleBtn)
        {
            UIEventListener.Get(lookRuleBtn.gameObject).onClick = SwitchSubWndRule;
        }
        if (null != goChallengeBtn)
        {
            UIEventListener.Get(goChallengeBtn.gameObject).onClick = GoChallengeBoss;
        }
        if (null != goBuyBtn)
        {
            UIEventListener.Get(goBuyBtn.gameObject).onClick = GoBuyNum;
        }
        // Each toggle slot is dereferenced without a null check, so all of them must be assigned.
        for(int i=0;i< toggleColl.Length;i++)
        {
            UIEventListener.Get(toggleColl[i].gameObject).onClick = ClickWnd;
        }
        // Row 1 supplies both the dungeon type, cast from its function field, and the opening-time
        // text used in Refresh; curDungeon is then used by OnOpen, GoChallengeBoss and GoBuyNum.
        text = ConfigMng.Instance.GetActivityTextRefTableRefData(1);
        curDungeon = ConfigMng.Instance.GetDungeonRefTableByType((DungeonsType)text.function);
    }
    protected override void OnOpen()
    {
        // Only requests go out here; the labels change when the replies raise the events bound in
        // HandEvent.
        GameCenter.bossTimeLimitMng.C2S_AskLimitBossInfo(curDungeon.id);
        GameCenter.bossTimeLimitMng.C2S_RequestLimitBossRankInfo((ulong)RankingDataType.LIMITBOSS);
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Each sub-window is closed after the base close, so a reopened window does not show a
        // sub-window left open from last time.
        for(int i =0;i< subWndArray.Count; i++)
        {
            subWndArray[i].CloseUI();
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if(_bind)
        {
            GameCenter.bossTimeLimitMng.OnLimitBossInfoEvent += Refresh;
            GameCenter.bossTimeLimitMng.OnLimitBossActiveOpenEvent += Refresh;
            GameCenter.rankingMng.OnRankListUpdate += RefreshRankLIstInfo;
        }
        else
        {
            // The unbind list must mirror the bind list exactly, or a closed window would still
            // get these events.
            GameCenter.bossTimeLimitMng.OnLimitBossInfoEvent -= Refresh;
            GameCenter.bossTimeLimitMng.OnLimitBossActiveOpenEvent -= Refresh;
            GameCenter.rankingMng.OnRankListUpdate -= RefreshRankLIstInfo;
        }
    }
     void CloseWnd(GameObject go)
    {
        TryClose();
    }
    private void SwitchSubWndRule(GameObject go)
    {
        if (null != ruleWnd)
        {
            ruleWnd.SetActive(true);
        }
    }
    protected override void InitSubWndState() 
    {
        base.InitSubWndState();
        // The initial type set in Awake matches neither case, so nothing is forced and TogChange
        // follows whichever toggle is already on.
        switch(curSubGUIType)
        {
            case SubGUIType.LIMITWORLDBOSSREWARD:
                if (null != toggleColl[0].gameObject)
                {
                    toggleColl[0].value = true;
                }
                break;
            case SubGUIType.LIMITWORLDBOSSRANK:
                if (null != toggleColl[1].gameObject)
                {
                    toggleColl[1].value = true;
                }
                break;
        }
        TogChange();
    }

    protected void ClickWnd(GameObject go)
    {
        TogChange();
    }
    protected void TogChange()
    {
        // If both toggles report true, the reward sub-window wins.
        if (toggleColl[0].value)
        {
            SwitchToSubWnd(SubGUIType.LIMITWORLDBOSSREWARD);
        }
        else if (toggleColl[1].value)
        {
            SwitchToSubWnd(SubGUIType.LIMITWORLDBOSSRANK);
        }
    }
    private void GoChallengeBoss(GameObject go)
    {
        if (curDungeon != null)
        {
            GameCenter.bossTimeLimitMng.C2S_ChallengeLimitBoss(curDungeon.id);
            // The window closes right after the challenge request is sent, without waiting for a
            // reply.
            TryClose();
        }
        else
        {
            Debug.LogError("curDungeon  空引用了！！！");
        }
    }

    void GoBuyNum(GameObject go)
    {
        // Price is looked up for the next purchase: a GetBuyTimes of 2 reads the row for the third
        // purchase.
        EquipmentMakePrice data = ConfigMng.Instance.GetEquipmentMakePrice(5, (curinfo.GetBuyTimes + 1));
        // Message 614 shows the price; the first callback compares the price with the player's
        // diamonds and shows message 552 when it is too high, otherwise it sends the buy request.
        // The second callback does nothing.
        GameCenter.messageMng.AddClientMsg(614, new string[] { data.price.ToString() }, (a) =>
        {
            //是否扣除
            if ((ulong)data.price > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
            {
                //如果当前钻石不够,取消界面跳转
                GameCenter.messageMng.AddClientMsg(552);
            }
            else
            {
                //如果当前钻石够，进行协议跳转
                GameCenter.bossTimeLimitMng.C2S_RequestBuyLimitBossNum((ulong)curDungeon.id);
            }
        }, (b) =>
        {
            //不进行跳转
        });
    }

    protected void Refresh()
    {
        curinfo = GameCenter.bossTimeLimitMng.GetCurInfo;
        bool opne = GameCenter.bossTimeLimitMng.GetActiveIsOpen(1);
        if (curinfo != null)
        {
            if (null != challengeNum)
            {
                challengeNum.gameObject.SetActive(opne);
                challengeNum.text = curinfo.GetTimes.ToString();
            }
            if (null != goChallengeBtn)
            {
                UISpriteEx btnSprite = goChallengeBtn.GetComponent<UISpriteEx>();
                BoxCollider btnBox = goChallengeBtn.GetComponent<BoxCollider>();
                // Open with attempts left: normal sprite, clickable, shown. Open with 0 attempts:
                // hidden, and the buy button is shown instead. Closed: shown greyed with its
                // collider off, and the buy button is hidden.
                btnSprite.IsGray = opne == true ? UISpriteEx.ColorGray.Normal : UISpriteEx.ColorGray.Grey;
                // The colour is reset to white so the grey state is not tinted by a leftover
                // colour.
                btnSprite.color = Color.white;//确保置灰状态不会改变原始属性
                btnBox.enabled = opne == true ? true : false;//确保不能点击
                goChallengeBtn.gameObject.SetActive((curinfo.GetTimes > 0 && opne == true) || opne == false);
            }
            if (null != goBuyBtn)
            {
                goBuyBtn.gameObject.SetActive(curinfo.GetTimes <= 0 && opne == true);
            }
        }
        if (null != openFunctionTime)
        {
            // Config text stores line breaks as the literal "/n", which is turned into a real
            // newline.
            openFunctionTime.text = text.timeText.Replace("/n", "\n");
        }

    }

    protected void RefreshRankLIstInfo()
    {
        List<RankingInfo> tmplist = new List<RankingInfo>();
        if (GameCenter.rankingMng.rankDic.ContainsKey((int)RankingDataType.LIMITBOSS))
        {
            // Without a LIMITBOSS entry the empty list stays, and the no-rank defaults below are
            // shown.
            tmplist = GameCenter.rankingMng.rankDic[(int)RankingDataType.LIMITBOSS];
        }
        if (tmplist.Count <= 0)
        {
            mySelfRank.text = ConfigMng.Instance.GetTextReplaceConfigRef(133).textReplace;
            mySelfName.text = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
            mySelfHurt.text = "0";
        }
        else
        {
            // Defaults are rewritten on each non-matching entry; a match writes its own values and
            // breaks, so the defaults remain only when the player is absent from every entry.
            for (int i = 0, imax = tmplist.Count; i < imax; i++)
            {
                if (tmplist[i].RankID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                {
                    mySelfRank.text = tmplist[i].Rank.ToString();
                    mySelfName.text = tmplist[i].RankName;
                    mySelfHurt.text = tmplist[i].RankGS.ToString();
                    break;
                }
                mySelfRank.text = ConfigMng.Instance.GetTextReplaceConfigRef(133).textReplace;
                mySelfName.text = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
                mySelfHurt.text = "0";
            }
        }
    }
}
