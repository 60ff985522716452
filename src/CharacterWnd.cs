/*
 * Drives the main in-game HUD: it shows the player's experience, level, currencies, VIP level and
 * avatar, the entry buttons with their unlock states and red-point badges, and the panels shown
 * only inside dungeons (exit, inspire, drop preview, damage counter, world boss health and damage
 * rank). Awake wires every click handler once. Each time the window opens it re-reads the player
 * info, refreshes unlock states and then repaints everything. After that, manager events drive the
 * updates, and HandEvent binds and unbinds them. The cached `dungeon` config for the current scene
 * is shared state: FillCustomsInfo sets it and the drop, damage, boss and inspire methods read it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;

/// <summary>
/// A GUIBase window whose life cycle is driven through the overridden OnOpen, OnClose and HandEvent
/// hooks; fields left unassigned in the prefab are skipped by the null checks wherever those checks
/// exist.
/// </summary>
public class CharacterWnd : GUIBase
{
    // ===============================拉环入口相关 start=============================
    public SysFunctionWnd sysFunWnd;
    /// <summary>
    /// Main player info that the labels read. HandEvent(false) nulls it and OnOpen fetches it
    /// again, so it is only valid while the window is open.
    /// </summary>
    protected MainPlayerInfo actorInfo;

    [Header("主玩家信息")]
    public UILabel HpLable;
    public UIProgressBar CurPlayerHp;
    public UISprite CurPlayerIcon;//玩家头像
    public UISprite CurPlayerBgIcon;//玩家头像
	public UILabel CurPlayerLv;
    public UILabel curPlayerName;
    public UILabel curPlayerReinTimeJob;
    public UILabel GoldCount;
    public UILabel DiamondCount;
    public UILabel CurPlayerFight;
	public UILabel curVipLevel;

    [Header("界面入口按钮和红点")]
    public GameObject playerHeadIconRedPoint;
    public GameObject vipredPoint;
    public GameObject vipButton;
    public UIButton pointGoldBtn;// 点金按钮
    public GameObject pointGoldRedPoint;
    public UIButton activeBtn;
    public GameObject activeRedPoint;
    public GameObject rechargeBtn;
    public UIButton rechargeRebateBtn;
    public CanDisButton mallBtn;
    public GameObject Discountobj;
    public GameObject sevenDayTargetBtn;
    public GameObject sevenDayTargetRedPoint;
    public CanDisButton dungeonsBtn;
    public GameObject dungeonsDoubleRedPoint;
    public UITimer restTime;

    /// <summary>
    /// Reference to the recharge manager's double-recharge state, cached in Awake; its HasStart
    /// flag decides whether the dungeon double-event badge can be shown.
    /// </summary>
    protected DoubleRechargeInfo curDoubleRechargeInfo;

    // ==============================拉环入口相关 end=================================

    // ==============================关卡收益相关 start===============================

    [Header("关卡收益")]
    public GameObject rewardPanel;
    // ==============================关卡收益相关 end=================================

    // ==============================副本相关 start=================================

    [Header("副本相关")]
    public GameObject dungeonDropObj;//掉落
    public UIGrid dungeonDropGrid;
    public UILabel dungeonDropNumLab;

    /// <summary>
    /// Template item that CreateNew clones into dungeonDropGrid whenever the drop pool needs more
    /// rows.
    /// </summary>
    public DungeonDropItem dungeonDropItemSingle;

    public GameObject BtnCollection;//副本下方的按钮集合

    public GameObject copyPrograss;
    public UILabel copyProLab;//副本内造成伤害
    public GameObject outDungeonBtn;
    public UIButton inspireBtn;
    public GameObject inspireEffect;
    public GameObject inspireRecommend;

    /// <summary>
    /// Dungeon config of the current scene, set by FillCustomsInfo and null when the scene has no
    /// dungeon entry; the drop, damage, world boss and inspire refreshes all branch on it.
    /// </summary>
    private DungeonRef dungeon;
    /// <summary>
    /// Scene config for the current scene ID, read again on every RefreshDungeonInfo(true).
    /// </summary>
    private SceneRef scene;

    // ==============================副本相关 end===================================

    // ==============================世界BOSS相关 start=============================

    [Header("世界副本")]
    public UITimer bossReliveTime;
    public GameObject bossRelive;
    public GameObject worldBossObj;
    public UIProgressBar worldBossHpBar;//世界boss血量条
    public UILabel worldBossHpLable;//世界boss血量
    /// <summary>
    /// Row for the player's own rank; it is also the template that new rank rows are cloned from in
    /// WorldBossRankListRefresh.
    /// </summary>
    public RankInfoItem myRankSingle;
    public UILabel inspireGetAttr;
    public UIGrid rankFather;
    public CanDisButton worldBossBtn;
    public GameObject worldBossDoubleRed;

    public CanDisButton limitBossBtn;
    public CanDisButton allBossCollBtn;

    public GameObject allBossCollPanel;

    /// <summary>
    /// Info of the mob currently targeted in a world boss dungeon. RefreshBaseDate is subscribed to
    /// its OnBaseUpdate, so its CurHP changes repaint the boss bar.
    /// </summary>
    protected ActorInfo worldBossInfo;

    //列表
    private List<DungeonDropItem> dungeonDropItems = new List<DungeonDropItem>();

    /// <summary>
    /// Pool of rank rows. Rows are reused and hidden rather than destroyed, and the pool only
    /// grows.
    /// </summary>
    protected List<RankInfoItem> rankItems = new List<RankInfoItem>();

    //动画参数
    private bool ishowRankList = true;

    private bool isFirstTimeIn = true;
    public Animator animator;
    public UIButton animatorBtn;

    public CanDisButton mazeGameBtn;
    public CanDisButton sailingBtn;

    // ==============================世界BOSS相关 end===============================

    // ==============================挑战相关 start=================================

    public CanDisButton SnatchBtn;
    public CanDisButton miningBtn;
    [Header("挑战")]
    public CanDisButton challengeBtn;
    public GameObject challengePanel;
    public CanDisButton areaBtn;
    public CanDisButton strideArenaBtn;

    // ==============================挑战相关 end===================================

    // ==============================任务线 start===================================

    [Header("任务线")]
    public GameObject mesteriesPet;//宠物大师
    public NewFunctionTaskUI functionTask1;//功能内任务1
    public NewFunctionTaskUI functionTask2;//功能内任务2

    public ObjectIsHideByScene TeamWarObj;
    public ObjectIsHideByScene SnatchBossObj;

    // ==============================任务线 end=====================================

    // ==============================好评 start=====================================
    [Header("好评")]
    public UIButton prasiseBtn;
    // ==============================好评 end=====================================

    protected SystemDiscountInfo curSystemDiscountInfo;//系统打折

    void Awake()
    {
        // These hold the manager's objects themselves. Later reads therefore see the manager's
        // current state without fetching again.
        curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;
        curDoubleRechargeInfo = GameCenter.rechargeRewardMng.CurDoubleRechargeInfo;
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;

        // 退出副本按钮
        if (outDungeonBtn != null)
        {
            // Every binding below is guarded, so a prefab variant without a given button still
            // opens; each assignment replaces any earlier onClick handler instead of adding to it.
            UIEventListener.Get(outDungeonBtn).onClick = OutDungeon;
        }

        // 点金按钮
        if (pointGoldBtn != null)
        {
            UIEventListener.Get(pointGoldBtn.gameObject).onClick = OnClickpointGoldBtn;
        }

        //每日活跃按钮
        if (activeBtn != null)
        {
            UIEventListener.Get(activeBtn.gameObject).onClick = OnClickactiveBtn;
        }

        //充值按钮
        if (rechargeBtn != null)
        {
            UIEventListener.Get(rechargeBtn.gameObject).onClick = OnClickrecharge;
        }

        //七日目标按钮
        if (sevenDayTargetBtn != null)
        {
            UIEventListener.Get(sevenDayTargetBtn).onClick = OpenSevenDayTargetWnd;
        }

        // VIP等级按钮
        if (vipButton != null)
        {
            UIEventListener.Get(vipButton.gameObject).onClick = OpenVipWnd;
        }

        // 功能内任务1
        if (functionTask1 != null)
        {
            UIEventListener.Get(functionTask1.gameObject).onClick = OpenFunctionReward;
        }

        // 功能内任务2
        if (functionTask2 != null)
        {
            UIEventListener.Get(functionTask2.gameObject).onClick = OpenReintationWnd;
        }

        // 商城按钮
        if (mallBtn != null)
        {
            UIEventListener.Get(mallBtn.gameObject).onClick = OpenMallWnd;
        }

        // 世界BOSS
        if (worldBossBtn != null)
        {
            UIEventListener.Get(worldBossBtn.gameObject).onClick = OpenWorldBossWnd;
        }

        // 限时BOSS
        if (limitBossBtn != null)
        {
            UIEventListener.Get(limitBossBtn.gameObject).onClick = OpenLimitBossWnd;
        }

        // 迷宫
        if (mazeGameBtn != null)
        {
            UIEventListener.Get(mazeGameBtn.gameObject).onClick = OpenMazeGameWnd;
        }

        // 水路
        if (sailingBtn != null)
        {
            UIEventListener.Get(sailingBtn.gameObject).onClick = OpenSailingWnd;
        }


        // 鼓舞
        if (inspireBtn != null)
        {
            UIEventListener.Get(inspireBtn.gameObject).onClick = OpenInspireWnd;
        }

        //充值回馈
        if (rechargeRebateBtn != null)
        {
            UIEventListener.Get(rechargeRebateBtn.gameObject).onClick = ClickRechargeRebate;
        }

        // BOSS动画按钮
        if (animatorBtn != null)
        {
            UIEventListener.Get(animatorBtn.gameObject).onClick = ClickAnimator;
        }

        // 开启副本机制
        if (dungeonsBtn != null)
        {
            UIEventListener.Get(dungeonsBtn.gameObject).onClick = OpenUndergroundCityWnd;
        }

        // 挑战面板背景
        if (challengePanel != null)
        {
            // Clicking the challenge panel's background turns the challenge toggle off, which
            // closes the pop-out panel.
            UIEventListener.Get(challengePanel).onClick = (go) =>
                {
                    challengeBtn.GetComponent<UIToggle>().Set(false);
                };
        }

        // 竞技场
        if (areaBtn != null)
        {
            UIEventListener.Get(areaBtn.gameObject).onClick = OpenAreaWnd;
        }

        // 跨服竞技
        if (strideArenaBtn != null)
        {
            UIEventListener.Get(strideArenaBtn.gameObject).onClick = OpenStrideArena;
        }

        //头像按钮
        if (CurPlayerIcon != null)
        {
            UIEventListener.Get(CurPlayerIcon.gameObject).onClick = OpenPlayerHeadIconWnd;
        }

        if (SnatchBtn != null)
        {
            UIEventListener.Get(SnatchBtn.gameObject).onClick = OnSnatchBtn;
        }

        if (allBossCollPanel != null)
        {
            // Same close-on-background behaviour for the all-boss collection panel and its toggle.
            UIEventListener.Get(allBossCollPanel).onClick = (go) =>
                {
                    allBossCollBtn.GetComponent<UIToggle>().Set(false);
                };
        }

        if (miningBtn != null)
        {
            UIEventListener.Get(miningBtn.gameObject).onClick = OnMiningBtn;
        }

        if (prasiseBtn != null)
        {
            UIEventListener.Get(prasiseBtn.gameObject).onClick = OpenPrasise;
        }

        // Sets the world boss alive badge or revive countdown once at start, using the
        // highest-level boss; later changes arrive through OnMostLevBossAliveUpdate.
        WorldBossRelive(GameCenter.worldBossDungeonMng.GetMostLevBoss());
    }

    /// <summary>
    /// 一次性刷新
    /// </summary>
    void RefreshAll()
    {
        // Repaints in this order: experience, VIP, name, level, fight value and currencies, then
        // the dungeon panels (passing true so the scene check runs), the task buttons, the rebate
        // button and the seven-day button.
        RefreshExp();
        RefreshVipLev();

        //名字
        if (curPlayerName != null)
        {
            curPlayerName.text = actorInfo.Name;
        }

		if (CurPlayerLv != null)
		{
            // The level text is the replaceable text entry 274 followed by the number, so the
            // prefix can change through config without touching code.
            CurPlayerLv.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace + actorInfo.Level;
		}

        if (CurPlayerFight != null)
        {
            CurPlayerFight.text = actorInfo.FightValue.ToString();
        }

        Refresh();

        RefreshDungeonInfo(true);
        RefreshFunctionReward();
        RefrshReincarnation();
        RebateDataRefresh();

        RefreshSeventTargetBtn();
    }

    /// <summary>
    /// 刷新转生
    /// </summary>
    private  void RefrshReincarnation()
    {
        if (GameCenter.reincarnationMng != null)
        {
            // The reincarnation count is used with the player's profession to look up the job name
            // shown next to the reincarnation description.
            int time = GameCenter.reincarnationMng.GetTime;
            ReincarnationRewardRef reincarnationRef = ConfigMng.Instance.GetReincarnationRewardRef(time, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);

            if (GameCenter.mainPlayerMng.MyHeadIconRef != null)
            {
                if (CurPlayerIcon != null)
                {
                    // Sets the same avatar and frame that RefreshPlayerHeadIcon sets, so a
                    // reincarnation event also repaints the head icon.
                    CurPlayerIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
                }
                if (CurPlayerBgIcon != null)
                {
                    CurPlayerBgIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.frameIcon;
                }
            }

            if (curPlayerReinTimeJob != null)
            {
                curPlayerReinTimeJob.text = GameCenter.reincarnationMng.ReinTimeDes + " " + reincarnationRef.job;
            }
            if (functionTask2 != null)
            {
                int curTime = GameCenter.reincarnationMng.GetTime;
                // The button hides one step before the configured count for the profession.
                // Example: with 5 configured entries maxTime is 4, so it shows for counts 0 to 3
                // and hides from 4 on, and only when the Reincarnation function is open.
                int maxTime = ConfigMng.Instance.GetReincarnationCountNum(GameCenter.mainPlayerMng.MainPlayerInfo.Prof) - 1;
                functionTask2.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Reincarnation) && curTime < maxTime);
                // SetData is called even when the button has just been hidden.
                functionTask2.SetData();
            }
            
        }
    }

    /// <summary>
    /// Repaints only the avatar sprite and its frame from the current head icon config, and does
    /// nothing when no head icon config is set; bound to OnMyHeadIconUpdate.
    /// </summary>
    protected void RefreshPlayerHeadIcon()
    {
        if (GameCenter.mainPlayerMng.MyHeadIconRef != null)
        {
            if (CurPlayerIcon != null)
            {
                CurPlayerIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
            }
            if (CurPlayerBgIcon != null)
            {
                CurPlayerBgIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.frameIcon;
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // HandEvent(false) sets actorInfo to null, so it must be fetched again here before
        // RefreshAll reads it.
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;

        // Asks the server for offline reward info. Its answer comes back through
        // OffLineTimeRewardEvent into RefrshOnlineReward.
        GameCenter.eioMng.C2S_AskOffLineRewardInfo();

        // Unlock states are applied before RefreshAll; SetSysOpenFun also ends with the red-point
        // pass, which depends on which functions are open.
        SetSysOpenFun();
        RefreshAll();

        // The discount badge has no event subscription here, so it is only re-evaluated each time
        // the window opens.
        onChangeSprite(GameCenter.rechargeRewardMng.type);//脉冲送星钻折扣按钮发生变化

        // The praise button is also re-checked on every level change through RefreshBaseDate.
        OnPraiseUpdate();
    }

    /// <summary>
    /// Adds nothing beyond the base close; unbinding happens in HandEvent(false).
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    // 事件handler
    protected override void HandEvent(bool _bind)
    {
        // Each += in the bind branch has a matching -= in the unbind branch, so the window does
        // not keep receiving manager events after it closes.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.DoOpenFun += NewSysOpenFun;

            // RefreshBaseDate handles player attribute changes here and is also attached to the
            // targeted world boss's info, so one switch serves both sources.
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;
            GameCenter.mainPlayerMng.UpdateRedPointFun += OnUpdateRedPoint;
            // RefreshDungeonInfo gets the scene-state flag and only rebuilds the dungeon panels
            // when the flag is true.
            GameCenter.sceneMng.SceneStateChange += RefreshDungeonInfo;
            GameCenter.storyRewardMng.OnFunctionTipUpdate += RefreshFunctionReward;
            GameCenter.reincarnationMng.OnReincarnationTaskEvent += RefrshReincarnation;
            GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;

            GameCenter.worldBossDungeonMng.OnRankListUpdate += WorldBossRankListRefresh;
            GameCenter.worldBossDungeonMng.OnInspireLevUpdate += WorldBossAddAttrRefresh;
            GameCenter.rechargeMng.OnRebateDataUpdate += RebateDataRefresh;

            // Every target change re-evaluates which world boss info to track and repaints the
            // boss bar.
            GameCenter.curMainPlayer.OnTargetChange += RefreshWorldBossInfo;

            GameCenter.settlementMng.OnDungeonDamegeUpdate += ShowDungeonDamage;

            GameCenter.rechargeRewardMng.OnDungeonDropRewardUpdate += DungeonDropRewardRefresh;

            GameCenter.worldBossDungeonMng.OnMostLevBossAliveUpdate += WorldBossRelive;

            GameCenter.eioMng.OffLineTimeRewardEvent += RefrshOnlineReward;
            GameCenter.sevenTargetMng.OnSevenTargetUpdate += RefreshSeventTargetBtn;

            GameCenter.mainPlayerMng.OnMyHeadIconUpdate += RefreshPlayerHeadIcon;

            GameCenter.guildMng.OnGetPublicEvent += RefreshSailingRedPoint;

            GameCenter.bossTimeLimitMng.OnGetSBossInfoRedUpdate += RefreshSnatchBossRedPoint;

            GameCenter.dailyActivityMng.OnPraiseUpdate += OnPraiseUpdate;

            if (actorInfo != null)
            {
                actorInfo.OnNameUpdate += RefreshName;
            }

            // Handles a function unlock that was still pending while the window was closed, using
            // the manager's current unlock ID; an ID of 0 does nothing.
            NewSysOpenFun(GameCenter.mainPlayerMng.SysFunOpenID);
        }
        else
        {
            // Cleared first, which is why OnOpen has to fetch actorInfo again.
            actorInfo = null;

            GameCenter.mainPlayerMng.DoOpenFun -= NewSysOpenFun;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= OnUpdateRedPoint;
            GameCenter.sceneMng.SceneStateChange -= RefreshDungeonInfo;
            GameCenter.storyRewardMng.OnFunctionTipUpdate -= RefreshFunctionReward;
            GameCenter.reincarnationMng.OnReincarnationTaskEvent -= RefrshReincarnation;
            GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;

            GameCenter.worldBossDungeonMng.OnRankListUpdate -= WorldBossRankListRefresh;
            GameCenter.worldBossDungeonMng.OnInspireLevUpdate -= WorldBossAddAttrRefresh;
            GameCenter.rechargeMng.OnRebateDataUpdate -= RebateDataRefresh;

            GameCenter.curMainPlayer.OnTargetChange -= RefreshWorldBossInfo;

            GameCenter.settlementMng.OnDungeonDamegeUpdate -= ShowDungeonDamage;

            GameCenter.rechargeRewardMng.OnDungeonDropRewardUpdate -= DungeonDropRewardRefresh;

            GameCenter.worldBossDungeonMng.OnMostLevBossAliveUpdate -= WorldBossRelive;

            GameCenter.eioMng.OffLineTimeRewardEvent -= RefrshOnlineReward;

            GameCenter.sevenTargetMng.OnSevenTargetUpdate -= RefreshSeventTargetBtn;

            GameCenter.mainPlayerMng.OnMyHeadIconUpdate -= RefreshPlayerHeadIcon;

            GameCenter.guildMng.OnGetPublicEvent -= RefreshSailingRedPoint;

            GameCenter.dailyActivityMng.OnPraiseUpdate -= OnPraiseUpdate;

            GameCenter.bossTimeLimitMng.OnGetSBossInfoRedUpdate -= RefreshSnatchBossRedPoint;

            if (actorInfo != null)
            {
                actorInfo.OnNameUpdate -= RefreshName;
            }
        }
    }


    /// <summary>
    /// Bound to the player info's OnNameUpdate and receives the new name directly, without
    /// re-reading actorInfo.
    /// </summary>
    void RefreshName(string name)
    {
        if (curPlayerName != null)
        {
            curPlayerName.text = name;
        }
    }





    /// <summary>
    /// 设置按钮开启状态
    /// </summary>
    protected void SetSysOpenFun()
    {
        // For each button, a missing config row leaves that button untouched. The open state and
        // the locked hint text come from the row, and each call's open check picks whether the
        // button is enabled.
        SysOpenRef sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.WorldBoss);
        if (sysOpenRef != null)
        {
            // World boss, maze, sailing, limit boss and mall use IsOpenFun, while arena,
            // cross-server arena, the dungeon adventure, snatch and mining use IsCanOpenFun.
            worldBossBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WorldBoss), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.MAZEGAME);
        if (sysOpenRef != null)
        {
            mazeGameBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MAZEGAME), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.WATERTRAVEL);
        if (sysOpenRef != null)
        {
            sailingBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WATERTRAVEL), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.LimitBoss);
        if (sysOpenRef != null)
        {
            limitBossBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LimitBoss), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.NewMall);
        if (sysOpenRef != null)
        {
            mallBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.NewMall),
                ConfigMng.Instance.GetSysOpenRef(FunctionType.NewMall).text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Arena);
        if (sysOpenRef != null)
        {
            areaBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Arena), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.StrideArena);
        if (sysOpenRef != null)
        {
            strideArenaBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.StrideArena), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Undertown);
        if (sysOpenRef != null)
        {
            dungeonsBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Undertown), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.MELLEBOSS);
        if (sysOpenRef != null)
        {
            SnatchBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.MELLEBOSS), sysOpenRef.text);
        }

        sysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.MINING);
        if (sysOpenRef != null)
        {
            miningBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.MINING), sysOpenRef.text);
        }

        // Red points depend on which functions are open, so they are recomputed right after the
        // unlock states change.
        OnUpdateRedPoint();
    }

    /// <summary>
    /// 红点
    /// </summary>
    void OnUpdateRedPoint()
    {
        //挑战
        if (challengeBtn != null)
        {
            // `&&` binds tighter than `||`, so this reads as (arena can open and any arena reward
            // or tip) or (cross-server arena can open and its tip). Example: arena locked but a
            // cross-server tip pending still lights the challenge badge.
            challengeBtn.SetRedPoint(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Arena) && (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Arena) || GameCenter.arenaMng.ArenaTaskState == ArenaRewardState.CanReceive
                || GameCenter.arenaMng.EveryRewardState == ArenaRewardState.CanReceive
                || GameCenter.arenaMng.LimitRewardState == ArenaRewardState.CanReceive) || GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.StrideArena) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArena));
        }
        //逐日考验
        if (areaBtn != null)
        {
            // Same arena condition as the first half of the challenge badge, without the
            // cross-server part.
            areaBtn.SetRedPoint(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Arena) && (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Arena) || GameCenter.arenaMng.ArenaTaskState == ArenaRewardState.CanReceive
                || GameCenter.arenaMng.EveryRewardState == ArenaRewardState.CanReceive
                || GameCenter.arenaMng.LimitRewardState == ArenaRewardState.CanReceive));
        }
        // 跨服竞技场
        if (strideArenaBtn != null)
        {
            strideArenaBtn.SetRedPoint(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.StrideArena) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArena));
        }
        //副本
        dungeonsBtn.SetRedPoint(false);

        //点金手
        if (pointGoldRedPoint != null)
        {
            pointGoldRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Gold));
        }

        //每日活跃
        if (activeRedPoint != null)
        {
            // The daily-activity badge combines several tips. The world-level reward tip only
            // counts once that function is open, because `&&` binds before the `||` chain.
            activeRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Active) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Achievement)
                                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.DaySign)
                                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OnLine)
                                                     || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PassAchievement)
                                || GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WorldLevReward) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WorldLevReward));
        }

        //VIP
        if (vipredPoint != null)
        {
            vipredPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.VIPExp));
        }

        //七日目标
        if (sevenDayTargetRedPoint != null)
        {
            sevenDayTargetRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SevenTarget));
        }

        //世界BOSS
        if (worldBossBtn != null)
        {
            worldBossBtn.SetRedPoint(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WorldBoss) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WorldBoss));
        }

        //世界BOSS双倍活动红点
        if (worldBossDoubleRed != null)
        {
            worldBossDoubleRed.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WorldBoss) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WorldBossDouble));
        }

        //限时BOSS
        if (limitBossBtn != null)
        {
            limitBossBtn.SetRedPoint(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LimitBoss) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LimitBoss));
        }


        //迷宫
        if (mazeGameBtn != null)
        {
            mazeGameBtn.SetRedPoint(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MAZEGAME) &&
                (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MazeGameEnergyRed)
                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MazeGameRecordsRed)
                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MazeGameLuckyRewardRed)));
        }

        //水路
        if (sailingBtn != null)
        {
            // Sailing badges need the player to be in a guild as well as the function being open,
            // and here they count five sailing tips.
            sailingBtn.SetRedPoint(GameCenter.guildMng.MyGuildInfo != null && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WATERTRAVEL) &&
             (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WatertravelInfo)

                                            || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Watertravelrob)
                                            || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WaterTravelProtect)
                                            || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WaterTravelCanStart)
                                            || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WaterTravelCanReward)));
        }

        //挖矿
        if (miningBtn != null)
        {
            miningBtn.SetRedPoint(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MINING) && (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mining) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MiningReward)));
        }

        //副本
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Undertown))
        {
            dungeonsBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.UnderDungeon));
        }

        //双倍活动副本红点处理
        if (curDoubleRechargeInfo.HasStart != 0)
        {
            // While the double-recharge event is running, the badge shows only when the event type
            // is the main dungeon one and the dungeon function is open; when the event has not
            // started it is hidden.
            dungeonsDoubleRedPoint.SetActive(GameCenter.rechargeRewardMng.type == DoubleRechargeType.MAINDUNGEON && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Undertown));
        }
        else if (curDoubleRechargeInfo.HasStart == 0)
        {
            dungeonsDoubleRedPoint.SetActive(false);
        }

        //头像红点
        if(playerHeadIconRedPoint != null)
        {
            // The head icon badge lights for a new head icon tip, or for a title tip once the
            // Title function is open.
            playerHeadIconRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeadIcon) || (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Title) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TITLE)));
        }

        // The argument is not read by RefreshSnatchBossRedPoint; 0 is passed only to fit its event
        // signature.
        RefreshSnatchBossRedPoint(0);
        if (allBossCollBtn != null)
        {
            // The all-boss collection button always shows as open, and its badge is lit when any
            // of world boss, limit boss or snatch boss would light its own badge.
            bool worldBoss = (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WorldBoss) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WorldBoss));
            bool limitBoss = (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LimitBoss) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LimitBoss));
            bool snatch = GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Snatch) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MELLEBOSS);
            allBossCollBtn.SetOpenState(true, string.Empty);
            allBossCollBtn.SetRedPoint(worldBoss || limitBoss || snatch);
        }
    }

    /// <summary>
    /// Bound to the limit-boss manager's snatch-boss red-point event and also called from
    /// OnUpdateRedPoint. It ignores `type` and lights the snatch button when the Snatch tip exists
    /// and the MELLEBOSS function is open.
    /// </summary>
    private void RefreshSnatchBossRedPoint(int type)
    {
        if (SnatchBtn != null)
        {
            SnatchBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Snatch) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MELLEBOSS));
        }
    }

    /// <summary>
    /// Guild news event handler. It repaints the sailing badge from three of the sailing tips,
    /// while OnUpdateRedPoint uses five, so the two can differ until the next full red-point pass.
    /// </summary>
    private void RefreshSailingRedPoint()
    {
        if (sailingBtn != null)
        {
            sailingBtn.SetRedPoint(GameCenter.guildMng.MyGuildInfo != null && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WATERTRAVEL) &&
                 (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WatertravelInfo)

                                                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Watertravelrob)
                                                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WaterTravelProtect)));
        }
    }

    /// <summary>
    /// Shared handler for player attribute changes and for the tracked world boss's changes. Each
    /// tag repaints only the labels it affects, and other tags are ignored.
    /// </summary>
    private void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        switch (tag)
        {
            case ActorBaseTag.Exp:
                // Each experience change also asks the server for the current time, before the bar
                // is repainted.
                GameCenter.mainPlayerMng.C2S_AskNowTime();
                RefreshExp();
                break;
            case ActorBaseTag.Level:
            case ActorBaseTag.PeakLv:
            // The peak level shares this branch, and the label still shows actorInfo.Level.
            if (CurPlayerLv != null)
            {
                CurPlayerLv.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace + actorInfo.Level;
            }
				// The praise button depends on the level threshold, so it is re-checked when the
				// level changes.
				OnPraiseUpdate();
                break;

            case ActorBaseTag.FightValue:
        if (CurPlayerFight != null)
        {
            CurPlayerFight.text = actorInfo.FightValue.ToString();
        }
                break;

            case ActorBaseTag.VipLevel:
                RefreshVipLev();
                break;

            case ActorBaseTag.Coin:
            case ActorBaseTag.Diamond:
                Refresh();
                break;

            // A dungeon ID change does not touch this window's widgets directly. It makes the
            // world boss, dungeon and inventory managers recompute their own state and badges.
            case ActorBaseTag.DungeonID:
                GameCenter.worldBossDungeonMng.UpdateDungeonId();
                GameCenter.dungeonMng.DungeonRedPoint();
                GameCenter.inventoryMng.GoldRedPoint();
                break;
            case ActorBaseTag.CurHP:
                // CurHP from either source repaints the boss bar, which only draws when a world
                // boss is being tracked.
                RefreshworldBossHpLable();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Fills the experience bar and label; the field names say HP, but the values are experience.
    /// </summary>
    private void RefreshExp()
    {
        if (CurPlayerHp != null && actorInfo != null)
        {
            // 当前经验
            CurPlayerHp.value = (float)actorInfo.CurExp / (float)actorInfo.MaxExp;
        }

        if (HpLable != null && actorInfo != null)
        {
            // The percentage is read back from the bar value set above and formatted to one
            // decimal. Example: 0.25 shows as "25.0%" after the two experience strings.
            HpLable.text = actorInfo.CurExpStr + "/" + actorInfo.MaxExpStr + "(" + (CurPlayerHp.value * 100).ToString("f1") + "%)";
        }
    }

    /// <summary>
    /// 刷新金币等
    /// </summary>
    private void Refresh()
    {
        // Coin and diamond labels read from the current main player object's info, not from the
        // cached actorInfo.
        if (GoldCount != null)
        {
            GoldCount.text = GameCenter.curMainPlayer.actorInfo.GoldCountText;
        }

        if (DiamondCount != null)
        {
            DiamondCount.text = GameCenter.curMainPlayer.actorInfo.DiamondCount.ToString();
        }
    }

    /// <summary>
    /// 计时，计时完刷新
    /// </summary>
    private void RefrshOnlineReward()
    {
        // A countdown runs only when the offline reward info has arrived and the step is 8 or
        // less; otherwise the timer is left as it is.
        if (GameCenter.eioMng.IsGet && GameCenter.eioMng.Step <= 8)
        {
            // The remaining time is the reward time minus the current time, clamped at 0. Example:
            // 1500 and 1420 start an interval of 80, and a past reward time starts 0, so it times
            // out at once.
            if (GameCenter.eioMng.RestTime >= GameCenter.mainPlayerMng.CurTime)
            {
                restTime.StartIntervalTimer(GameCenter.eioMng.RestTime - GameCenter.mainPlayerMng.CurTime);
            }
            else
            {
                restTime.StartIntervalTimer(0);
            }
            // On timeout it sends the same offline reward request that OnOpen sends.
            restTime.onTimeOut = (go) =>
            {
                GameCenter.eioMng.C2S_AskOffLineRewardInfo();
            };
        }
    }
    /// <summary>
    /// Writes the VIP level number; bound through the VipLevel case of RefreshBaseDate.
    /// </summary>
    protected void RefreshVipLev()
    {

		if (curVipLevel != null)
		{
			curVipLevel.text = actorInfo.VipLev.ToString();
		}
    }

    /// <summary>
    /// 场景变化引发的副本进度刷新
    /// </summary>
    /// <param name="_state"></param>
    public void RefreshDungeonInfo(bool _state)
    {
        // A false state is ignored, so panels only change when the scene reports it is ready.
        if (_state)
        {
            scene = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
            // In these arena and battle scene types the dungeon panels, boss panels and drops are
            // hidden and only the exit button is shown; every other scene goes through
            // FillCustomsInfo.
            if (scene.sort == SceneType.ARENA
                || scene.sort == SceneType.GLOBALARENA
                || scene.sort == SceneType.COMPLEXARENA
                || scene.sort == SceneType.MINING_GRAB
                || scene.sort == SceneType.GLOBALGUILDBATTLE)
            {
                if (GameCenter.curMainPlayer.AttakType != MainPlayer.AttackType.AUTOFIGHT)
                {
                    // Auto-fight is forced in these scenes whenever another attack mode was set.
                    GameCenter.curMainPlayer.AttakType = MainPlayer.AttackType.AUTOFIGHT;
                }
                if (BtnCollection != null)
                {
                    BtnCollection.SetActive(false);
                }
                if (copyPrograss != null)
                {
                    copyPrograss.SetActive(false);
                }
                if (inspireBtn != null)
                {
                    inspireBtn.gameObject.SetActive(false);
                }

                inspireEffect.SetActive(false);
                inspireRecommend.SetActive(false);

                if (outDungeonBtn != null)
                {
                    outDungeonBtn.SetActive(true);
                }
                if (dungeonDropObj != null)
                {
                    dungeonDropObj.SetActive(false);
                }
                if (worldBossObj != null)
                {
                    worldBossObj.SetActive(false);
                }
            }
            else
            {
                if (copyPrograss != null)
                    copyPrograss.SetActive(false);
                FillCustomsInfo();
            }

            // The scene type and a callback that hides the exit button are passed to the team-war
            // element; that component decides when the callback runs and whether it hides itself.
            TeamWarObj.Refresh(scene.sort, () =>
            {
                outDungeonBtn.SetActive(false);
            }, null);
            SnatchBossObj.Refresh(scene.sort, () =>
            {
            }, null);
        }

    }

    /// <summary>
    /// 补充关卡信息
    /// </summary>
    private void FillCustomsInfo()
    {
        // The exit and inspire buttons start hidden and are shown again only when the scene has a
        // dungeon config.
        if (outDungeonBtn != null)
        {
            outDungeonBtn.SetActive(false);
        }

        if (inspireBtn != null)
        {
            inspireBtn.gameObject.SetActive(false);
        }

        // Sets the shared dungeon field, which is null for scenes without a dungeon. It must be
        // set before RefreshWorldBossInfo, WorldBossAddAttrRefresh and RefreshDungeonDrop run at
        // the end.
        dungeon = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (dungeon != null)
        {
            // For any dungeon scene, the limit-boss state for this dungeon and the general limit
            // info are requested again.
            GameCenter.bossTimeLimitMng.C2S_AskLimitBossInfo(dungeon.id);

            GameCenter.bossTimeLimitMng.C2S_AskLimitInfo();

            if (outDungeonBtn != null)
            {
                // Exit and inspire appear in every dungeon type except NORMAL, and the bottom
                // button group appears only in NORMAL, so the two never show together.
                outDungeonBtn.SetActive(dungeon.dungeonsType != DungeonsType.NORMAL);
            }
            if (inspireBtn != null)
            {
                inspireBtn.gameObject.SetActive(dungeon.dungeonsType != DungeonsType.NORMAL);
            }
            if (BtnCollection != null)
            {
                BtnCollection.SetActive(dungeon.dungeonsType == DungeonsType.NORMAL);
            }
        }

        if (inspireRecommend != null)
        {
            // The recommend marker copies the inspire button's visibility at this point.
            inspireRecommend.SetActive(inspireBtn.gameObject.activeSelf);
        }

        if (myRankSingle != null)
        {
            // The own-rank row and every pooled rank row are hidden on a scene change until
            // WorldBossRankListRefresh fills them from new data.
            myRankSingle.gameObject.SetActive(false);
        }

        int rankItemcount = rankItems.Count;
        for (int i = 0; i < rankItemcount; i++)
        {
            rankItems[i].gameObject.SetActive(false);
        }

        if (copyPrograss != null)
        {
            copyPrograss.SetActive(false);
        }

        // These three read the dungeon set above, so they must come last.
        RefreshWorldBossInfo();

        WorldBossAddAttrRefresh();

        RefreshDungeonDrop();
    }

    /// <summary>
    /// 显示副本内伤害
    /// </summary>
    protected void ShowDungeonDamage()
    {
        // Handler for dungeon damage updates. It reads the dungeon cached by FillCustomsInfo, so
        // it depends on that having run for the current scene.
        if (copyPrograss != null)
        {
            // The damage panel shows only when the dungeon has bosses, and its label is written
            // only for non-NORMAL types.
            copyPrograss.SetActive(dungeon.bossCount > 0);
            if (dungeon.dungeonsType != DungeonsType.NORMAL && dungeon.bossCount > 0)
            {
                // The label prefix is the rank element entry for the current damage type, followed
                // by the raw damage number.
                string str = ConfigMng.Instance.GetRankElementRef((int)GameCenter.settlementMng.dungeonDamageType).fighting;
                copyProLab.text = str + GameCenter.settlementMng.dungeonDamamage;
            }
            
        }
    }

    /// <summary>
    /// 刷新副本掉落
    /// </summary>
    protected void RefreshDungeonDrop()
    {
        // A drop preview is listed only for dungeon types outside this excluded set. The excluded
        // types, and a scene with no dungeon config, hide the drop panel.
        if (dungeon != null && dungeon.dungeonsType != DungeonsType.LIMITBOSS && dungeon.dungeonsType != DungeonsType.WORLDBOSS && dungeon.dungeonsType != DungeonsType.NORMAL && dungeon.dungeonsType != DungeonsType.MILITARY && dungeon.dungeonsType != DungeonsType.GUILD && dungeon.dungeonsType != DungeonsType.MELLEBOSS)
        {
            if (dungeonDropObj != null)
            {
                dungeonDropObj.SetActive(true);
            }

            // Every pooled row is hidden first, so rows beyond the new list length stay hidden.
            // Example: 5 pooled rows and 2 drops leave rows 2 to 4 hidden.
            int dropCount = dungeonDropItems.Count;
            for (int i = 0; i < dropCount; i++)
            {
                dungeonDropItems[i].gameObject.SetActive(false);
            }

            int dropRaw = dungeon.dropListShow.Count;
            for (int i = 0; i < dropRaw; i++)
            {
                // The pool grows only when it is shorter than the list. Example: 3 pooled rows and
                // 5 drops create 2 new rows from the template.
                if (dungeonDropItems.Count <= i)
                {
                    DungeonDropItem dropItem = dungeonDropItemSingle.CreateNew(dungeonDropGrid.transform);
                    if (dropItem != null)
                    {
                        dungeonDropItems.Add(dropItem);
                    }
                }

                dungeonDropItems[i].gameObject.SetActive(true);
                // Preview rows get the item ID with count and level 0; DungeonDropRewardRefresh
                // fills in real counts later.
                dungeonDropItems[i].SetData(dungeon.dropListShow[i].eid, 0, 0);
            }

            if (dungeonDropGrid != null)
            {
                dungeonDropGrid.Reposition();
                // After the grid is laid out, its parent scroll view is dragged back to the start
                // position.
                dungeonDropGrid.transform.parent.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
            }
        }
        else
        {
            if (dungeonDropObj != null)
            {
                dungeonDropObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 刷新副本掉落
    /// </summary>
    protected void DungeonDropRewardRefresh()
    {
        // Handler for dungeon drop reward updates. Each pooled row whose item ID matches a reward
        // entry gets that entry's count and level, and the total label sums the matched counts.
        List<item_list> refreshList = GameCenter.rechargeRewardMng.dungeonRewardList;

        int totalNum = 0;
        for (int i = 0, iMax = dungeonDropItems.Count; i < iMax; i++)
        {
            for (int j = 0, jMax = refreshList.Count; j < jMax; j++)
            {
                if (dungeonDropItems[i].eqId == (int)refreshList[j].item_id)
                {
                    // Example: rewards of 3 of one previewed item and 2 of another give a total of
                    // 5. If one ID appears twice in the reward list, both counts are added and the
                    // later entry's data is what the row shows.
                    totalNum += (int)refreshList[j].item_num;
                    dungeonDropItems[i].SetData((int)refreshList[j].item_id, (int)refreshList[j].item_num, (int)refreshList[j].item_lev);
                }
            }
        }

        if (dungeonDropGrid != null)
        {
            dungeonDropGrid.Reposition();
        }

        if (dungeonDropNumLab != null)
        {
            dungeonDropNumLab.text = totalNum.ToString();
        }
    }

    /// <summary>
    /// 刷新世界Boss血量
    /// </summary>
    protected void RefreshWorldBossInfo()
    {
        // Both boss widgets are hidden first. The panel then shows for WORLDBOSS and GUILD
        // dungeons, and the health bar only for WORLDBOSS.
        worldBossHpBar.gameObject.SetActive(false);

        worldBossObj.SetActive(false);
        if (dungeon != null)
        {
            if (worldBossObj != null)
            {
                worldBossObj.SetActive(dungeon.dungeonsType == DungeonsType.WORLDBOSS || dungeon.dungeonsType == DungeonsType.GUILD);
            }
            if (worldBossHpBar != null)
            {
                worldBossHpBar.gameObject.SetActive(dungeon.dungeonsType == DungeonsType.WORLDBOSS);
            }
        }

        // Target tracking below applies only to world boss dungeons.
        if (dungeon == null || dungeon.dungeonsType != DungeonsType.WORLDBOSS)
        {
            return;
        }

        // Detaches the previously tracked boss so only the current target's updates reach
        // RefreshBaseDate.
        if (worldBossInfo != null)
        {
            worldBossInfo.OnBaseUpdate -= RefreshBaseDate;
        }

        if (GameCenter.curMainPlayer.CurTarget != null)
        {
            // Only a MOB target with known scene info is tracked. For a MOB target whose info
            // lookup fails, worldBossInfo keeps its old reference while its handler stays
            // detached.
            switch (GameCenter.curMainPlayer.CurTarget.typeID)
            {
                case ObjectType.MOB:
                    MonsterInfo info = GameCenter.sceneMng.GetMobInfo(GameCenter.curMainPlayer.CurTarget.id);
                    if (info != null)
                    {
                        worldBossInfo = info;
                        worldBossInfo.OnBaseUpdate += RefreshBaseDate;
                        RefreshworldBossHpLable();
                    }
                    break;
                default:
                    worldBossInfo = null;
                    break;
            }
        }
        else
        {
            worldBossInfo = null;

            if (worldBossHpBar != null)
            {
                worldBossHpBar.gameObject.SetActive(false);
            }
        }

        // The inspire text and effect are refreshed after every target change as well.
        WorldBossAddAttrRefresh();
    }

    /// <summary>
    /// 刷新世界Boss血量
    /// </summary>
    void RefreshworldBossHpLable()
    {
        // Shows the bar and writes health only while a boss is tracked; otherwise the widgets keep
        // their last state.
        if (worldBossInfo != null)
        {
            if (worldBossHpBar != null)
            {
                worldBossHpBar.gameObject.SetActive(true);
            }

            if (worldBossHpBar != null)
            {
                // Float ratio of current to maximum health. Example: 3000 of 12000 gives 0.25.
                worldBossHpBar.value = (float)worldBossInfo.CurHP / (float)worldBossInfo.MaxHP;
            }

            if (worldBossHpLable != null)
            {
                worldBossHpLable.text = worldBossInfo.CurHPText + "/" + worldBossInfo.MaxHPText;
            }
        }
    }

    /// <summary>
    /// Handles a newly unlocked function ID from DoOpenFun and at bind time. The unlock tip is
    /// shown only while a dungeon-type stage is active and the tip window is assigned.
    /// </summary>
    protected void NewSysOpenFun(int ID)
    {
        if (ID != 0)
        {
            // Outside a dungeon stage nothing is finished, so the ID stays pending and is passed
            // in again the next time HandEvent binds.
            if (sysFunWnd != null && GameCenter.curGameStage.SceneType == SceneType.DUNGEONS)
            {
                SysOpenRef sysOpenRef = ConfigMng.Instance.GetSysOpenRef(ID);
                if (sysOpenRef != null)
                {
                    // A pop_up of 0 means no tip window, and the unlock is marked finished
                    // straight away.
                    if (sysOpenRef.pop_up != 0)
                    {
                        // With a guide ID, other UI is closed and the box reward window hidden
                        // before the tip shows, and that guide ID is set as the current newbie
                        // guide instance.
                        if (sysOpenRef.guildId != 0)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                            GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);
                            sysFunWnd.gameObject.SetActive(true);
                            sysFunWnd.SetTipID(ID);
                            GameCenter.mainPlayerMng.FinishCurSysID();
                            GameCenter.newbieGuideMng.CurGuildInstanceID = sysOpenRef.guildId;
                        }
                        else
                        {
                            sysFunWnd.gameObject.SetActive(true);
                            sysFunWnd.SetTipID(ID);
                            GameCenter.mainPlayerMng.FinishCurSysID();
                        }
                    }
                    else
                    {
                        GameCenter.mainPlayerMng.FinishCurSysID();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the first in-function task button with entry 1's data unless that entry's state is 2,
    /// which hides it. Nothing changes when entry 1 is missing.
    /// </summary>
    protected void RefreshFunctionReward()
    {
        if (GameCenter.storyRewardMng.functionDic.ContainsKey(1))
        {
            if (GameCenter.storyRewardMng.functionDic[1].state != 2)
            {
                functionTask1.gameObject.SetActive(true);
                functionTask1.SetData(GameCenter.storyRewardMng.functionDic[1]);
            }
            else
            {
                functionTask1.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The rebate button is visible only while the rebate can be claimed.
    /// </summary>
    protected void RebateDataRefresh()
    {
        if (rechargeRebateBtn != null)
        {
            rechargeRebateBtn.gameObject.SetActive(GameCenter.rechargeMng.rebateState == RebateState.CANGET);
        }

        // The parent grid is laid out again so the sibling buttons close the gap left by a hidden
        // button.
        UIGrid grid = rechargeRebateBtn.transform.parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// The seven-day button hides once every target reward has been collected, and the parent grid
    /// is laid out again for the same reason as the rebate button.
    /// </summary>
    protected void RefreshSeventTargetBtn()
    {
        if (sevenDayTargetBtn != null)
        {
            sevenDayTargetBtn.gameObject.SetActive(!GameCenter.sevenTargetMng.IsAllGet);
        }

        UIGrid grid = sevenDayTargetBtn.transform.parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }
    /// <summary>
    /// 鼓舞增加属性
    /// </summary>
    protected void WorldBossAddAttrRefresh()
    {

        // Chooses the inspire table (2 for limit and world boss dungeons, 1 for other non-NORMAL
        // dungeons), stores it in the shared manager and shows the bonus for the current inspire
        // level.
        if (inspireGetAttr != null && GameCenter.worldBossDungeonMng != null && dungeon != null)
        {
            if (dungeon.dungeonsType == DungeonsType.LIMITBOSS || dungeon.dungeonsType == DungeonsType.WORLDBOSS)
            {
                GameCenter.worldBossDungeonMng.curInspirType = 2;
                inspireGetAttr.text = ConfigMng.Instance.GetDungeonInspireRef(GameCenter.worldBossDungeonMng.curInspirLev, 2).addGs;
            }
            else if (dungeon.dungeonsType != DungeonsType.NORMAL)
            {
                GameCenter.worldBossDungeonMng.curInspirType = 1;
                inspireGetAttr.text = ConfigMng.Instance.GetDungeonInspireRef(GameCenter.worldBossDungeonMng.curInspirLev, 1).addGs;
            }
        }


        if (inspireEffect != null)
        {
            // The effect shows while the inspire button is visible and the level is below the
            // table's last row. Example: a 6-row table shows it at level 4 and hides it at level
            // 5.
            inspireEffect.SetActive(inspireBtn.gameObject.activeSelf && GameCenter.worldBossDungeonMng.curInspirLev < (ConfigMng.Instance.GetDungeonInspireRefTable(GameCenter.worldBossDungeonMng.curInspirType).Count - 1));
        }
    }

    /// <summary>
    /// Rebuilds the damage rank list from the manager's list; bound to OnRankListUpdate.
    /// </summary>
    protected void WorldBossRankListRefresh()
    {
        // Copies the manager's list so the removal below does not change the shared data.
        List<worldboss_damage_info> refreshList = new List<worldboss_damage_info>();
        for (int i = 0, iMax = GameCenter.worldBossDungeonMng.rankList.Count; i < iMax; i++)
        {
            refreshList.Add(GameCenter.worldBossDungeonMng.rankList[i]);
        }

        for (int i = 0, iMax = rankItems.Count; i < iMax; i++)
        {
            rankItems[i].gameObject.SetActive(false);
        }

        myRankSingle.gameObject.SetActive(false);
        for (int i = 0, iMax = refreshList.Count; i < iMax; i++)
        {
            if (refreshList[i].uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
            {
                myRankSingle.SetData(refreshList[i]);
                myRankSingle.gameObject.SetActive(true);

                // The player's own entry always fills the own-rank row. When its rank is above 5
                // it is also dropped from the general list, so a rank of 1 to 5 shows in both
                // places.
                if (refreshList[i].rank > 5)
                {
                    refreshList.Remove(refreshList[i]);
                }

                // Breaking right after the removal means the loop never reads past the shortened
                // list.
                break;
            }
        }

        for (int i = 0, iMax = refreshList.Count; i < iMax; i++)
        {
            if (rankItems.Count <= i)
            {
                // New rows are cloned from the own-rank row when the pool is shorter than the
                // list.
                RankInfoItem temp = myRankSingle.CreateNewRankInfoItem(rankFather.transform);
                rankItems.Add(temp);
            }

            rankItems[i].SetData(refreshList[i]);
            rankItems[i].gameObject.SetActive(true);
        }

        if (rankFather != null)
        {
            rankFather.Reposition();
        }
    }


    /// <summary>
    /// 世界boss是否复活
    /// </summary>
    /// <param name="_info"></param>
    protected void WorldBossRelive(WorldBossDungeonInfo _info)
    {
        // Without the world boss function, both the alive badge and the countdown are hidden.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WorldBoss))
        {
            DungeonInfo temp = GameCenter.dungeonMng.GetDungeonInfoById(9);
            if (_info.IsBossAlive)
            {
                bossRelive.SetActive(true);
                bossReliveTime.gameObject.SetActive(false);
            }
            else
            {
                bossRelive.SetActive(false);
                bossReliveTime.gameObject.SetActive(true);
                // The countdown is the revive time minus the current time, clamped at 0. Example:
                // 1000 and 940 start an interval of 60, and a past time starts 0.
                int difference = _info.BossAliveTime - GameCenter.mainPlayerMng.CurTime;
                if (difference <= 0)
                {
                    difference = 0;
                }

                bossReliveTime.StartIntervalTimer(difference);
                // When the countdown ends it asks for the boss list again and shows the alive
                // badge without waiting for the reply.
                bossReliveTime.onTimeOut = (go) =>
                {
                    GameCenter.worldBossDungeonMng.C2S_AskWorldBossList();
                    bossRelive.SetActive(true);
                    bossReliveTime.gameObject.SetActive(false);
                };
            }
        }
        else
        {
            bossRelive.SetActive(false);
            bossReliveTime.gameObject.SetActive(false);
        }

        isFirstTimeIn = false;
    }

    /// <summary>
    /// The praise button needs three things: a player level at or above parameter 1207's value, the
    /// activity manager's show flag and the login manager's open flag. Without parameter 1207 the
    /// button is left as it is.
    /// </summary>
    private void OnPraiseUpdate()
    {
        if (prasiseBtn != null && ConfigMng.Instance.GetParaRef(1207) != null)
        {
            bool isShowMessageBtn = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= ConfigMng.Instance.GetParaRef(1207).val;
            Debug.Log("  lv    " + isShowMessageBtn + "  isShowPraiseBtn   " + GameCenter.dailyActivityMng.isShowPraiseBtn + " GetIsOpen   " + GameCenter.loginMng.GetIsOpen);
            prasiseBtn.gameObject.SetActive(isShowMessageBtn && GameCenter.dailyActivityMng.isShowPraiseBtn&&GameCenter.loginMng.GetIsOpen);
        }
    }


    /// <summary>
    /// 退出副本
    /// </summary>
    /// <param name="go"></param>
    private void OutDungeon(GameObject go)
    {
        // Quitting needs confirmation through client message 44. Confirming sends the quit
        // request, and cancelling does nothing.
        GameCenter.messageMng.AddClientMsg(44, (object[] args) =>
            {
                GameCenter.dungeonMng.C2S_RequestQuitDG();
            }, (object[] args) =>
            {

            });
    }

    /// <summary>
    /// “点金手”按钮
    /// </summary>
    /// <param name="_go"></param>
    private void OnClickpointGoldBtn(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD);
    }

    /// <summary>
    /// The daily-activity button opens the reward collection window, matching the several tips its
    /// badge combines.
    /// </summary>
    private void OnClickactiveBtn(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.REWARDCOLLECTION);
    }

    /// <summary>
    /// 商城
    /// </summary>
    /// <param name="go"></param>
    private void OpenMallWnd(GameObject go)
    {
        // The click repeats the unlock check, so a locked mall button does nothing.
        if (GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.NewMall))
        {
            GameCenter.uIMng.SwitchToUI(GUIType.MALL);
        }
    }

    /// <summary>
    /// 世界BOSS
    /// </summary>
    /// <param name="go"></param>
    private void OpenWorldBossWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.WORLDBOSS);
    }

    /// <summary>
    /// 限时BOSS
    /// </summary>
    /// <param name="go"></param>
    private void OpenLimitBossWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.LIMITBOSS);
    }

    /// <summary>
    /// 迷宫
    /// </summary>
    /// <param name="go"></param>
    private void OpenMazeGameWnd(GameObject go)
    {
        // Outside the open time of entry 254, client message 833 is shown and the maze window is
        // not opened.
        if (!GameCenter.bossTimeLimitMng.InOpenTime(254))
        {
            GameCenter.messageMng.AddClientMsg(833);
            return;
        }

        GameCenter.uIMng.SwitchToUI(GUIType.MAZEGAME);
    }

    /// <summary>
    /// 水路
    /// </summary>
    /// <param name="go"></param>
    private void OpenSailingWnd(GameObject go)
    {
        if (GameCenter.guildMng.MyGuildInfo == null)
        {
            // Without a guild, client message 760 is shown instead of the sailing window.
            GameCenter.messageMng.AddClientMsg(760);
            return;
        }
        GameCenter.uIMng.SwitchToUI(GUIType.WATERTRAVEL);
    }

    /// <summary>
    /// 地下城
    /// </summary>
    /// <param name="go"></param>
    private void OpenUndergroundCityWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE);
    }

    /// <summary>
    /// 竞技场
    /// </summary>
    /// <param name="go"></param>
    private void OpenAreaWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ARENENEW);
    }

    /// <summary>
    /// 跨服竞技场
    /// </summary>
    /// <param name="go"></param>
    private void OpenStrideArena(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ARENE, SubGUIType.STRIDEARENA);
    }

    /// <summary>
    /// 鼓舞
    /// </summary>
    /// <param name="go"></param>
    private void OpenInspireWnd(GameObject go)
    {
        // Opening the inspire window clears the recommend marker until the next scene refresh sets
        // it again.
        if (inspireRecommend.activeSelf)
        {
            inspireRecommend.SetActive(false);
        }
        GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONINSPIRE);
    }

    /// <summary>
    /// Flips the rank list state and fires the matching animator trigger. The state starts as
    /// shown, so the first click sends "close".
    /// </summary>
    private void ClickAnimator(GameObject go)
    {
        ishowRankList = !ishowRankList;
        if (ishowRankList)
        {
            animator.SetTrigger("open");
        }
        else
        {
            animator.SetTrigger("close");
        }
    }

    /// <summary>
    /// Opens the shared recharge and VIP window on its recharge tab; OpenVipWnd opens the same
    /// window on the VIP tab.
    /// </summary>
    private void OnClickrecharge(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
    }

    /// <summary>
    /// 充值回馈
    /// </summary>
    /// <param name="go"></param>
    void ClickRechargeRebate(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.RECHARGEREBATE);
    }

    /// <summary>
    /// VIP
    /// </summary>
    /// <param name="go"></param>
    private void OpenVipWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.VIP);
    }

    private void OpenSevenDayTargetWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SEVENTARGET);
    }

    /// <summary>
    /// The second task button opens the character window on its reincarnation tab.
    /// </summary>
    private void OpenReintationWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARACTER, SubGUIType.REINCARNATION);
    }

    /// <summary>
    /// The first task button opens the function reward window.
    /// </summary>
    private void OpenFunctionReward(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.FUNCTIONREWARD);
    }

    //点击打开头像
    void OpenPlayerHeadIconWnd(GameObject GO)
    {
            GameCenter.uIMng.SwitchToUI(GUIType.PLAYERHEADICON, SubGUIType.PLAYERHEAD);
    }

    private void OnSnatchBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SNATCH_BOSS);
    }

    private void OnMiningBtn(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MINING);
    }

    /// <summary>
    /// The SDK call is made only on the platform build, with code 30 and the literal string "null";
    /// elsewhere the click does nothing.
    /// </summary>
    private void OpenPrasise(GameObject go)
    {
        if (GameCenter.instance.isPlatform)
        {
            LanreroSdkManager.Instance.U3dToSdk(30, "null");
        }
    }

    //脉冲送星钻折扣按钮发生变化
    private void onChangeSprite(DoubleRechargeType _type)
    {
        // Hidden first, then shown if any discount entry with a positive discount has a type other
        // than 1. Example: entries (type 1, 20) and (type 3, 0) leave it hidden, and adding (type
        // 2, 10) shows it. The `_type` argument is not read.
        Discountobj.gameObject.SetActive(false);
        if (curSystemDiscountInfo.HasStart != 0)
        {
            for (int i = 0; i < curSystemDiscountInfo.SystemDiscountList.Count; i++)
            {
                if (curSystemDiscountInfo.SystemDiscountList[i].discount>0)
                {
                    if (curSystemDiscountInfo.SystemDiscountList[i].type == 1)
                    {
                        continue;
                    }
                    Discountobj.gameObject.SetActive(true);
                }
            }
        }
        else if (curSystemDiscountInfo.HasStart == 0 && Discountobj != null)
        {
            Discountobj.gameObject.SetActive(false);
        }
    }
}
