/*
 * Creates, opens, hides and destroys the game's windows, all parented under one UI root. guiTable
 * maps each window type to the prefab names that make it up, and the same names key uiDictionary,
 * which holds every generated window. SwitchToUI is the main entry. A full switch destroys
 * mutually exclusive windows the new type does not need and clears the type stack, while a switch
 * layered on another type only closes that type's windows. Both then open or generate the
 * requested windows and push the type onto curOpenedTypeList. BackToUI steps back and
 * SetCompareTop orders depth.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI管理类，使用前挂一个UIRoot预制到场景中
/// </summary>
public class UIMng : MonoBehaviour 
{
    /// <summary>
    /// Parent of every generated window; Start keeps it across scene loads and sizes it, and GenGUI
    /// needs it set before generating anything.
    /// </summary>
    public GameObject newUIRoot;
    /// <summary>
    /// Keyed by prefab name, which is also the window's class name, so GetGui&lt;T&gt;() can find a
    /// window by its type; released windows are removed from it.
    /// </summary>
    protected Dictionary<string, GUIBase> uiDictionary = new Dictionary<string, GUIBase>();
    /// <summary>
    /// Stack of window types opened by SwitchToUI, with the last entry on top. SwitchToUI never
    /// adds a type twice, because reopening a listed type forces a full switch that clears the list
    /// first. BackToUI removes one type.
    /// </summary>
    protected List<GUIType> curOpenedTypeList = new List<GUIType>();
    public GUIType CurOpenType
    {
        get
        {
            if (curOpenedTypeList == null)
                return GUIType.NONE;

            // For example, after SwitchToUI(BACKPACK) and then a switch to CHAT layered on it, the
            // list is [BACKPACK, CHAT] and this returns CHAT; an empty list gives NONE.
            return curOpenedTypeList.Count > 0 ? curOpenedTypeList[curOpenedTypeList.Count - 1] : GUIType.NONE;
        }
    }

    public bool HasOpenMutualExclusionWnd
    {
        get
        {
            foreach (var item in uiDictionary)
            {
                if (item.Value != null)
                {
                    if (item.Value.MutualExclusion)
                    {
                        // activeSelf looks only at the window's own object, so a window with its
                        // own flag on counts even when a parent is inactive.
                        if (item.Value.gameObject.activeSelf)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                        // A null entry ends the search here with false, and entries after it are
                        // not checked.
                        return false;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Starts at -1; the property stores whatever is assigned, with no range check.
    /// </summary>
    private int homeAutoSlideRate = -1;
    public int HomeAutoSlideRate 
    {        
        get
        {
            return homeAutoSlideRate;
        }
        set
        {
            homeAutoSlideRate = value;
        }

    }

    /// <summary>
    /// True when any active and enabled window asks for battle sound effects to stop; the scan
    /// stops at the first such window.
    /// </summary>
    public bool beStopBattleSoundEffect()
    {
        bool isStop = false;
        foreach (var item in uiDictionary)
        {
            if (item.Value.isActiveAndEnabled)
            {
                if (item.Value.stopBattleSoundEffect)
                {
                    isStop = true;
                    break;
                }
            }
        }       
        
        return isStop;
    }

    /// <summary>
    /// The same scan as beStopBattleSoundEffect, reading stopMainCamera instead.
    /// </summary>
    public bool beStopMainCamera()
    {
        bool isStop = false;
        foreach (var item in uiDictionary)
        {
            if (item.Value.isActiveAndEnabled)
            {
                if (item.Value.stopMainCamera)
                {
                    isStop = true;
                    break;
                }
            }
        }

        return isStop;
    }

    /// <summary>
    /// ui控制起点
    /// </summary>
    void Start()
    {
        if (newUIRoot != null)
        {
            // Windows are children of this root, so keeping it alive across scene loads keeps the
            // windows referenced by uiDictionary alive too.
            GameObject.DontDestroyOnLoad(newUIRoot);       //设置脚本所在的物体在切换场景时不销毁        
            UIRoot uiRoot = newUIRoot.GetComponent<UIRoot>();
            if (uiRoot != null)
            {
                // Fixes the design width at 1136 and scales the height to the screen's aspect in
                // integer arithmetic; for example, a 1920 x 1080 screen gives 1136 * 1080 / 1920 =
                // 639.
                uiRoot.manualHeight = 1136 * Screen.height / Screen.width;
            }
            else
            {
                Debug.LogError("在UIRoot预制上找不到UIRoot组件！");
            }
        }
        else
        {
            Debug.LogError("ui root is null !");
        }
    }
    /// <summary>
    /// 界面类型 -> 界面预制名（即界面类名）
    /// </summary>
    protected static readonly Dictionary<GUIType, string[]> guiTable = new Dictionary<GUIType, string[]>
    {
        // NONE 即主界面：城镇与副本中的主玩家界面（非互斥，全切换时保留）
        { GUIType.NONE, new string[] { "CharacterWnd" } },
        { GUIType.ACHIEVEMENT, new string[] { "AchievementWnd" } },
        { GUIType.ADVENTURE, new string[] { "AdventureWnd" } },
        { GUIType.ARENASETTLEMENT, new string[] { "DungeonSettlementWnd" } },
        { GUIType.ARENE, new string[] { "AllArenaWnd" } },
        { GUIType.ARENENEW, new string[] { "ArenaMainWnd" } },
        { GUIType.ARTIFACTGUIDSHOW, new string[] { "ArtifactGuidShowWnd" } },
        { GUIType.ATRENGTHAFTERDIE, new string[] { "StrengthAfterDieWnd" } },
        { GUIType.BACKPACK, new string[] { "BagWnd" } },
        { GUIType.BLACK_PROCESS, new string[] { "BlackProcessWnd" } },
        { GUIType.BOXREWARD, new string[] { "PopoutGifts" } },
        { GUIType.CHARACTER, new string[] { "RoleWnd" } },
        { GUIType.CHARGEGIFTWND, new string[] { "ChargeGiftWnd" } },
        { GUIType.CHARGEREWARD, new string[] { "ChargeFirstWnd" } },
        { GUIType.CHARGEVIP, new string[] { "VipRechargeMainWnd" } },
        { GUIType.CHAT, new string[] { "ChatWnd" } },
        { GUIType.CHECKMENU, new string[] { "CheckMenuWnd" } },
        { GUIType.CONTINUOUSRECHARGE, new string[] { "ContinuousTopUpWnd" } },
        { GUIType.DART, new string[] { "DartWnd" } },
        { GUIType.DARTSELF, new string[] { "DartAlongWnd" } },
        { GUIType.DEADWND, new string[] { "TheResurrectionWnd" } },
        { GUIType.DEVOLOPERNAMES, new string[] { "DevoloperWnd" } },
        { GUIType.DIAMONDBUYGOLD, new string[] { "DiamondBuyGoldWnd" } },
        { GUIType.DUNGEONSTORE, new string[] { "DungeonMallWnd" } },
        { GUIType.DUNGEON_SELECT, new string[] { "DungeonAdverntureWnd" } },
        { GUIType.DURINGDIGTREATURE, new string[] { "DuringDigTreatureWnd" } },
        { GUIType.ENTOURAGE_MAIN, new string[] { "NewEntourageMainWnd" } },
        { GUIType.FAKE_LOADING, new string[] { "FakeLoadingWnd" } },
        { GUIType.FARM, new string[] { "FarmWnd" } },
        { GUIType.FIGHTSETTING, new string[] { "FightSettingWnd" } },
        { GUIType.FIRSTCHARGETIP, new string[] { "FirstChargeTipWnd" } },
        { GUIType.FITTINGROOM, new string[] { "FittingRoomWnd" } },
        { GUIType.FRIEND, new string[] { "NewFriendMainWnd" } },
        { GUIType.FUNCTIONNOTICE, new string[] { "FunctionNoticeWnd" } },
        { GUIType.FUNCTIONREWARD, new string[] { "NewFunctionTipWnd" } },
        { GUIType.GOBLINTREASURY, new string[] { "GoblinTreasuryWnd" } },
        { GUIType.GODINSTALLED, new string[] { "GodInstalledWnd" } },
        { GUIType.GROWCANONGUIDE, new string[] { "GrowCanonWnd" } },
        { GUIType.GROWREWARD, new string[] { "ChargeGrowWnd" } },
        { GUIType.GUILDCREATE, new string[] { "GuildWnd" } },
        { GUIType.GUILDEINVITED, new string[] { "GuidleInviteWnd" } },
        { GUIType.GUILDMAIN, new string[] { "GuildMainWnd" } },
        { GUIType.GUILDWAGES, new string[] { "GuildWagesWnd" } },
        { GUIType.HEROCARD, new string[] { "RandBoxSubWnd" } },
        { GUIType.HEROINHERIT, new string[] { "EntourageInheriteUi" } },
        { GUIType.HEROKILLER, new string[] { "HeroKillerWnd" } },
        { GUIType.HEROKILLERCONTINUE, new string[] { "HeorKillerContinueUI" } },
        { GUIType.HOME, new string[] { "NewHomeMainWnd" } },
        { GUIType.JACKETPOTGOLDBOX, new string[] { "RandomChestMainWnd", "GoldBoxSubWnd" } },
        { GUIType.JACKETPOTLUCKYCIRCLE, new string[] { "RandomChestMainWnd", "LuckyCircleSubWnd" } },
        { GUIType.JACKETPOTPLAYERCIRCLE, new string[] { "RandomChestMainWnd", "PlayCircleSubWnd" } },
        { GUIType.JACKETPOTTINYSTORE, new string[] { "RandomChestMainWnd", "JacketPotMallWnd" } },
        { GUIType.LARGEMAP, new string[] { "LargeMapWnd" } },
        { GUIType.LIMITBOSS, new string[] { "BossTimeLimitWnd" } },
        { GUIType.LIMITTASK, new string[] { "LimitTaskWnd" } },
        { GUIType.LOADING, new string[] { "LoadingWnd" } },
        { GUIType.LOGIN, new string[] { "LoginWnd" } },
        { GUIType.LOGINADVERT, new string[] { "LoginAdvertisementWnd" } },
        { GUIType.LOGINNOTICE, new string[] { "LoginNoticeWnd" } },
        { GUIType.LOOKOTHERS, new string[] { "LookOthersWnd" } },
        { GUIType.MAZEGAME, new string[] { "MazeGameWnd" } },
        { GUIType.MAINMAP, new string[] { "NewMapWnd" } },
        { GUIType.MAINPLAYER_EQUIPMENT, new string[] { "EquiepStrengWnd" } },
        { GUIType.MALL, new string[] { "MainMallWnd" } },
        { GUIType.MESSAGE, new string[] { "MessageWnd" } },
        { GUIType.MOUNT, new string[] { "MountWnd" } },
        { GUIType.NEWBIEGUIDE, new string[] { "NewBieWnd" } },
        { GUIType.NEWTHINGSGET, new string[] { "GetThingsPreview" } },
        { GUIType.NPCDIALOGUE, new string[] { "NPCDialogueWnd" } },
        { GUIType.OPENSERVICEACT, new string[] { "OpenServiceMainWnd" } },
        { GUIType.PLAYERHEADICON, new string[] { "HeadTitleWnd" } },
        { GUIType.PREVIEWOTHERS, new string[] { "CheckOPCMainWnd" } },
        { GUIType.PREVIEWREWARD, new string[] { "PreviewRewardWnd" } },
        { GUIType.QUARTS, new string[] { "GoldMineFieldWnd" } },
        { GUIType.QUICKFIGHT, new string[] { "QuickFightWnd" } },
        { GUIType.RANDCHEST, new string[] { "RandomChestMainWnd", "RandBoxSubWnd" } },
        { GUIType.RANDOMCHESTBOX, new string[] { "ShowBoxRewardUI" } },
        { GUIType.RANKING, new string[] { "RankingWnd" } },
        { GUIType.RECHARGEREBATE, new string[] { "RechargeRebateWnd" } },
        { GUIType.REWARDCOLLECTION, new string[] { "RewardCollectionWnd" } },
        { GUIType.RULINGHALL, new string[] { "RulingHallWnd" } },
        { GUIType.RUNACTIVE, new string[] { "RunActiveWnd" } },
        { GUIType.SCENETIP, new string[] { "SceneTipWnd" } },
        { GUIType.SETTING, new string[] { "NewSettingWnd" } },
        { GUIType.SEVENTARGET, new string[] { "TargetMainWnd" } },
        { GUIType.STARUP, new string[] { "StarUpUI" } },
        { GUIType.STRENGTHEN, new string[] { "EquipmentStrengthWnd" } },
        { GUIType.STRIDEARENASETTLEMENT, new string[] { "StrideArenaSettlementWnd" } },
        { GUIType.TACTICAL, new string[] { "WarCollegeWnd" } },
        { GUIType.TIMER, new string[] { "CountDownWnd" } },
        { GUIType.TITLEUPLEV, new string[] { "TitleUpLevWnd" } },
        { GUIType.WAITLOADINGWND, new string[] { "WaitLoadingWnd" } },
        { GUIType.WATERTRAVEL, new string[] { "WaterTravelWnd" } },
        { GUIType.WEEKACTIVE, new string[] { "WeekActivitiesWnd" } },
        { GUIType.WELCOMEWND, new string[] { "WelcomeWnd" } },
        { GUIType.YUEKA, new string[] { "YueKaWnd" } },
    };

    /// <summary>
    /// 界面类名 -> 它的页签类型 -> 页签预制名（即子界面类名）
    /// </summary>
    protected static readonly Dictionary<string, Dictionary<SubGUIType, string>> subWndTable = new Dictionary<string, Dictionary<SubGUIType, string>>
    {
        { "AchievementWnd", new Dictionary<SubGUIType, string> { { SubGUIType.ACHIEVETOTAL, "NewAchieveWnd" } } },
        { "ArenaMainWnd", new Dictionary<SubGUIType, string> { { SubGUIType.ARENAREPORT, "ReportWnd" }, { SubGUIType.ARENAREWARD, "ArenaRewardSubWnd" }, { SubGUIType.ARENATASK, "ArenaTaskSubWnd" }, { SubGUIType.ARENAMALL, "ArenaMallWnd" } } },
        { "AllArenaWnd", new Dictionary<SubGUIType, string> { { SubGUIType.ARENA, "ArenaSubWnd" }, { SubGUIType.STRIDEARENA, "StrideArenaSubWnd" } } },
        { "BagWnd", new Dictionary<SubGUIType, string> { { SubGUIType.BAGPACK, "BackPackWnd" }, { SubGUIType.EQUIPMELT, "EquipMeltingWnd" }, { SubGUIType.EQUIPTRAIN, "EquipTrainWnd" } } },
        { "BossTimeLimitWnd", new Dictionary<SubGUIType, string> { { SubGUIType.LIMITWORLDBOSSRANK, "RankInfoSubWnd" }, { SubGUIType.LIMITWORLDBOSSREWARD, "RankRewardSubWnd" } } },
        { "CheckOPCMainWnd", new Dictionary<SubGUIType, string> { { SubGUIType.PREVIEWEQUIP, "OpcEquipWnd" }, { SubGUIType.PREVIEWINFORMATION, "OpcInfoSub" }, { SubGUIType.PREVIEWENTOURAGE, "OPCEntourageSub" } } },
        { "CreateCharWnd", new Dictionary<SubGUIType, string> { { SubGUIType.QUEUE, "QueueSubWnd" } } },
        { "EquiepStrengWnd", new Dictionary<SubGUIType, string> { { SubGUIType.EQUIEP, "EquiepSubWnd" }, { SubGUIType.STRENG, "Recast" }, { SubGUIType.STARUP, "StarUp" }, { SubGUIType.INLAY, "Inlay" } } },
        { "FarmWnd", new Dictionary<SubGUIType, string> { { SubGUIType.OPERATION, "FarmDetailedInfoSubWnd" }, { SubGUIType.BULIDUPLEV, "FarmUpLevSubWnd" }, { SubGUIType.BULIDHEROENTER, "FarmHeroEnterSubWnd" } } },
        { "GoblinTreasuryWnd", new Dictionary<SubGUIType, string> { { SubGUIType.GOBLINSTORE, "GoblinStoreSubWnd" }, { SubGUIType.INTEGRALRANK, "IntegralRankSubWnd" } } },
        { "GodInstalledWnd", new Dictionary<SubGUIType, string> { { SubGUIType.GODINSTALLED, "GodInstalledSubWnd" }, { SubGUIType.GODSTRENGTHEN, "GodStrengThenSubWnd" }, { SubGUIType.GODEXTRACT, "GodExtractSubWnd" }, { SubGUIType.GODILLUSTRATED, "GodIllustratedSubWnd" } } },
        { "GuildMainWnd", new Dictionary<SubGUIType, string> { { SubGUIType.GUILDINFO, "GuildBaseWnd" }, { SubGUIType.GUILDBUILDING, "GuildNewFunctionWnd" }, { SubGUIType.GuildGiving, "GuildGivingWnd" } } },
        { "GoldMineFieldWnd", new Dictionary<SubGUIType, string> { { SubGUIType.OPERATION, "GoldMineFieldDetailedInfoSubWnd" }, { SubGUIType.BULIDUPLEV, "GoldMineFieldUpLevSubWnd" }, { SubGUIType.BULIDHEROENTER, "GoldMineFieldHeroEnterSubWnd" } } },
        { "LargeMapWnd", new Dictionary<SubGUIType, string> { { SubGUIType.WORLDMAP, "WorldMapWnd" }, { SubGUIType.CHANGELINE, "ChangeLineWnd" } } },
        { "HeadTitleWnd", new Dictionary<SubGUIType, string> { { SubGUIType.PLAYERHEAD, "PlayerHeadIconUseWnd" }, { SubGUIType.TITLE, "TitleWnd" } } },
        { "HeroExpeditionWnd", new Dictionary<SubGUIType, string> { { SubGUIType.HEROEXPEDITION, "HeroExpeditionSubWnd" }, { SubGUIType.HEROCHALLENGE, "HeroChallengeSubWnd" } } },
        { "MainMallWnd", new Dictionary<SubGUIType, string> { { SubGUIType.NORMALMALL, "NomalMallWnd" } } },
        { "MazeGameWnd", new Dictionary<SubGUIType, string> { { SubGUIType.MAZEGAMEEVENT, "MazeIncidentEventSubWnd" }, { SubGUIType.MAZEGAMEINSPIRING, "MazeInspiringDetailsSubWnd" } } },
        { "MountWnd", new Dictionary<SubGUIType, string> { { SubGUIType.MOUNTFEED, "MountFeedWnd" }, { SubGUIType.MOUNTCHANGE, "MountChangeWnd" }, { SubGUIType.AWAKEN, "MountEqWnd" } } },
        { "NewEntourageMainWnd", new Dictionary<SubGUIType, string> { { SubGUIType.ENTOURAGE_BRIEF, "NewEntourageBriefWnd" }, { SubGUIType.ENTOURAGE_EQ, "EntourageSkillWnd" }, { SubGUIType.ENTOURAGE_STAR, "EntourageStarWnd" }, { SubGUIType.ENTOURAGE_FETTERS, "EntourageFettersWnd" }, { SubGUIType.HERORUNE, "HeroRuneSubWnd" } } },
        { "NewFriendMainWnd", new Dictionary<SubGUIType, string> { { SubGUIType.FRIENDS, "FriendsSubWnd" }, { SubGUIType.BLACKLIST, "BlackListSubWnd" }, { SubGUIType.RECOMMENDFRIEND, "RecommendWnd" }, { SubGUIType.REQUESTFRIEND, "RequestFriendWnd" } } },
        { "NewSettingWnd", new Dictionary<SubGUIType, string> { { SubGUIType.FUNCTIONSET, "NewFunctionSettingWnd" }, { SubGUIType.MAIL, "NewMailWnd" } } },
        { "OpenServiceMainWnd", new Dictionary<SubGUIType, string> { { SubGUIType.OPENGSRANK, "GsRankSubWnd" }, { SubGUIType.OPENHERORANK, "HeroRankSubWnd" }, { SubGUIType.OPENLEVELRANK, "LevelRankSubWnd" }, { SubGUIType.OPENGUILDRANK, "GuildRankSubWnd" }, { SubGUIType.OPENWARFARE, "WarfareSubWnd" } } },
        { "RankingWnd", new Dictionary<SubGUIType, string> { { SubGUIType.UNION_RANK, "RankSubWnd" } } },
        { "RewardCollectionWnd", new Dictionary<SubGUIType, string> { { SubGUIType.DAILYCHECK, "NewDaySignWnd" }, { SubGUIType.ONLINEREWARDSUBWND, "NewOnlineRewardWnd" } } },
        { "RoleWnd", new Dictionary<SubGUIType, string> { { SubGUIType.SKILL, "SkillSubWnd" }, { SubGUIType.ARTIFACT, "NewArtifactWnd" }, { SubGUIType.CLOTH, "FashionWnd" }, { SubGUIType.ELEMENT, "ElementSubWnd" }, { SubGUIType.TALENT, "TalentSubWnd" }, { SubGUIType.LEGENDARYLEVEL, "LegendarySubWnd" } } },
        { "RulingHallWnd", new Dictionary<SubGUIType, string> { { SubGUIType.OPERATION, "RulingHallMeetingSubWnd" }, { SubGUIType.BULIDUPLEV, "RulingHallUpLevSubWnd" } } },
        { "RunActiveWnd", new Dictionary<SubGUIType, string> { { SubGUIType.ACCRUED, "TotalRechargeWnd" }, { SubGUIType.ALLCHARGE, "AllChargeWnd" }, { SubGUIType.ALLCONSUME, "AllConsumeWnd" }, { SubGUIType.ALONE, "FirstRechargeWnd" }, { SubGUIType.CHARGEINTEGRAL, "ChargeIntegralWnd" }, { SubGUIType.CKREWARD, "SDKRwardWnd" }, { SubGUIType.CONSUMEINTEGRAL, "ConsumeIntegralWnd" }, { SubGUIType.CUMULATIVEEXPENSE, "CumulativeExpenseWnd" }, { SubGUIType.DAILYBUY, "DailyCumulativeExpenseWnd" }, { SubGUIType.DAILYRECHARGE, "DailyRechargeWnd" }, { SubGUIType.DOUBLERECHARGE, "DoubleRechargeWnd" }, { SubGUIType.EXCHANGEITEM, "ExchangeActivityWnd" }, { SubGUIType.FESTIVALLOGIN, "TotlaLoginSubWnd" }, { SubGUIType.HOMEREBUILD, "HomeActivitiesWnd" }, { SubGUIType.LIMITACHIVE, "TimeLimitAchievementWnd" }, { SubGUIType.LIMITEDTIMEKILL, "LimitedTimeKillWnd" }, { SubGUIType.LOTTERY, "MagicDiamondDiscSubWnd" }, { SubGUIType.PASSREWARD, "PassRewardWnd" }, { SubGUIType.SPECIALDROP, "SpecialDropWnd" }, { SubGUIType.SYSTEMDISCOUNT, "SystemDiscountWnd" }, { SubGUIType.THREERECHARGE, "ThreeRechargeWnd" }, { SubGUIType.WEEKLYBENEFITS, "WeeklyBenefitsWnd" } } },
        { "VipRechargeMainWnd", new Dictionary<SubGUIType, string> { { SubGUIType.RECHARGE, "RechargeWnd" }, { SubGUIType.VIP, "VipWnd" } } },
        { "WarCollegeWnd", new Dictionary<SubGUIType, string> { { SubGUIType.OPERATION, "WarCollegeStudySubWnd" }, { SubGUIType.BULIDUPLEV, "WarCollegeUpLevSubWnd" } } },
        { "WaterTravelWnd", new Dictionary<SubGUIType, string> { { SubGUIType.WATERTRAVELPROTECT, "WaterTravelProtectWnd" }, { SubGUIType.WATERTRAVELROB, "WaterTravelRobWnd" }, { SubGUIType.WATERTRAVELRANK, "WaterTravelRankWnd" } } },
        { "WeekActivitiesWnd", new Dictionary<SubGUIType, string> { { SubGUIType.MYSTERYPACKAGE, "MysteryPackageWnd" }, { SubGUIType.TIMESDISCOUNTS, "TimesDiscountsSudWnd" }, { SubGUIType.SLYDERADVENTURES, "SlyderAdventuresSubWnd" }, { SubGUIType.PREROGATIVEDIAMOND, "PrerogativeDiamondSubWnd" }, { SubGUIType.PREROGATIVEBAG, "PrerogativeBagSubWnd" }, { SubGUIType.PASSREWARD, "PassRewardWnd" } } },
    };

    /// <summary>
    /// 某界面某页签的子界面预制名，没有则为null
    /// </summary>
    public string GetSubWndName(string _wndName, SubGUIType _subType)
    {
        Dictionary<SubGUIType, string> subs;
        string name;
        // Two lookups, window then tab. For example, ("BagWnd", EQUIPMELT) gives
        // "EquipMeltingWnd", while an unknown window or a tab the window lacks gives null.
        if (subWndTable.TryGetValue(_wndName, out subs) && subs.TryGetValue(_subType, out name))
        {
            return name;
        }
        return null;
    }

    /// <summary>
    /// 已生成的界面，没有则为null；名字为空时按类名找
    /// </summary>
    public T GetGui<T>(string _name) where T : GUIBase
    {
        if (string.IsNullOrEmpty(_name))
        {
            // For example, GetGui<BagWnd>(null) looks up "BagWnd"; this works only because windows
            // are stored under their class names.
            _name = typeof(T).Name;
        }
        GUIBase gui;
        if (uiDictionary.TryGetValue(_name, out gui))
        {
            // A stored window of another type yields null through as, just like a missing one.
            return gui as T;
        }
        return null;
    }

    public T GetGui<T>() where T : GUIBase
    {
        return GetGui<T>(string.Empty);
    }

    /// <summary>
    /// 生成界面但不打开（隐藏），之后切换到它时直接打开
    /// </summary>
    public void SwitchToUIAndHide(GUIType _type, SubGUIType _subType, GUIType _baseOn = GUIType.NONE)
    {
        // Windows already generated are neither opened nor closed. New ones are created hidden
        // and, when _subType is set, start on that tab.
        GenGUI(_type, false, _subType, _baseOn);
    }

    /// <summary>
    /// 获取哪些ui属于同一类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    protected List<string> GetNewUIByType(GUIType _type)
    {
        // A type missing from the table has no window: opening, hiding or releasing it affects none.
        List<string> list = new List<string>();
        string[] names;
        if (guiTable.TryGetValue(_type, out names))
        {
            // Multi-part types give several names in table order; for example, JACKETPOTGOLDBOX
            // gives RandomChestMainWnd then GoldBoxSubWnd. A type missing from the table gives an
            // empty list.
            list.AddRange(names);
        }
        return list;
    }

    #region 子界面切换 与所有界面切换 传递的参数完全不一样 避免报错

    //切换子界面  根据子界面类型 SubGUITypes  找到父级  AllGuiTypes
    public void SwitchToSubUI(SubGUIType _subtype, GUIType _basetype = GUIType.NONE)
    {
        // The owning window type comes from configuration, and a tab whose owner is NONE opens
        // nothing.
        GUIType _bigtype = ConfigMng.Instance.GetSubGUITypeBelong(_subtype);
        if (_bigtype != GUIType.NONE)
        {
            SwitchToUI(_bigtype, _subtype, _basetype);
        }

    }

    //UI切换 -外部接口 都走这时  如果 _baseOn不为null 则切换只会删除base on界面的界面 不会做清空操作
    //------所有界面切换
    public void SwitchToUI(GUIType _type, GUIType _baseOn = GUIType.NONE)
    {
        SwitchToUI(_type, SubGUIType.NONE, _baseOn);
    }
    //------子界面切换
    public void SwitchToUI(GUIType _type, SubGUIType _subType, GUIType _baseOn = GUIType.NONE)
    {
        Utils.TryGC();
        // Reopening a type already on the stack is always handled as a full switch, whatever
        // _baseOn says.
        if (curOpenedTypeList.Contains(_type))
        {
            _baseOn = GUIType.NONE;
        }
        List<string> newUI = GetNewUIByType(_type);

        if (_baseOn == GUIType.NONE) //如果判定为 none 则直接隐藏全部 转换界面
        {
            //之前打开的ui存在互斥ui 那么关闭 更替切换界面
            List<string> mutualExclusionUIList = new List<string>();
            // Names are collected first because removing entries from uiDictionary while
            // enumerating its keys would throw.
            foreach (var name in uiDictionary.Keys)
            {
                if (uiDictionary[name].MutualExclusion)
                {
                    mutualExclusionUIList.Add(name);
                }
            }

            for (int i = 0; i < mutualExclusionUIList.Count; i++)
            {
                string uiName = mutualExclusionUIList[i];
                GUIBase guiBase = uiDictionary[uiName];

                // Windows the new type needs survive. For example, switching from JACKETPOTGOLDBOX
                // to JACKETPOTLUCKYCIRCLE keeps RandomChestMainWnd and destroys GoldBoxSubWnd if
                // it is mutually exclusive. Windows that are not mutually exclusive are never
                // touched here.
                if (!newUI.Contains(uiName))
                {
                    guiBase.CloseUI();
                    uiDictionary[uiName] = null;
                    uiDictionary.Remove(uiName);
                    if (guiBase != null)
                    {
                        DestroyImmediate(guiBase.gameObject, true);
                        DestroyImmediate(guiBase);
                    }
                }
            }

            // After a full switch only the new type remains on the stack.
            curOpenedTypeList.Clear();
        }
        else  //不为none 则则上一个类型 屏蔽 的ui 关闭
        {
            // Layered switch: the base type's windows are only closed and stay in uiDictionary, so
            // BackToUI can reopen them without loading the prefab again.
            List<string> closeUI = GetNewUIByType(_baseOn);
            if (closeUI.Count > 0)
            {
                for (int i = 0; i < closeUI.Count; i++)
                {
                    if (!newUI.Contains(closeUI[i]) && uiDictionary.ContainsKey(closeUI[i]))
                    {
                        uiDictionary[closeUI[i]].CloseUI();
                    }
                }
            }
        }
        curOpenedTypeList.Add(_type);
        for (int i = 0; i < newUI.Count; i++)
        {
            string curUI = newUI[i];
            // Null entries count as missing and are generated again.
            if (uiDictionary.ContainsKey(curUI) && uiDictionary[curUI] != null)
            {
                if (_subType != SubGUIType.NONE)
                {
                    uiDictionary[curUI].InitSubGUIType = _subType;
                }
                // An open window is closed first so that OpenUI runs as a fresh open with the new
                // InitSubGUIType.
                if (uiDictionary[curUI].isActiveAndEnabled)
                {
                    uiDictionary[curUI].CloseUI();
                }
                uiDictionary[curUI].OpenUI(_baseOn, _type);
                // Depth is set at once for existing windows; new ones get it from the generation
                // callback once they exist.
                SetCompareTop(_type, _baseOn);
            }
            else
            {
                // The callback runs only when the prefab loads and carries a GUIBase, so a failed
                // load leaves depth as it was.
                GenGUI(curUI, true, _type, _subType, _baseOn,
                    x =>
                    {
                        SetCompareTop(_type, _baseOn);
                    });
            }
        }
        Utils.TryGC();
    }


    public void SetCompareTop(GUIType _top, GUIType _bottom)
    {
        // A full switch, or an opening with no base, has nothing to stack against.
        if (_top == GUIType.NONE || _bottom == GUIType.NONE)
        {
            return;
        }

        List<string> top = GetNewUIByType(_top);
        List<string> bottom = GetNewUIByType(_bottom);

        // Types missing from guiTable give empty lists and end here.
        if (top.Count == 0 || bottom.Count == 0)
        {
            return;
        }


        List<GUIBase> topIns = new List<GUIBase>();
        for (int i = 0; i < top.Count; i++)
        {
            // Only names present in uiDictionary take part; any null entries that slip through are
            // ignored by the GUIBase overload.
            if (uiDictionary.ContainsKey(top[i]))
            {
                topIns.Add(uiDictionary[top[i]]);
            }
        }

        if (topIns.Count == 0)
        {
            return;
        }

        List<GUIBase> bottomIns = new List<GUIBase>();
        for (int i = 0; i < bottom.Count; i++)
        {
            if (uiDictionary.ContainsKey(bottom[i]))
            {
                bottomIns.Add(uiDictionary[bottom[i]]);
            }
        }
        if (topIns.Count == 0)
        {
            return;
        }


        // Every top window is compared with every bottom window; for example, two top and one
        // bottom window give two comparisons.
        for (int i = 0; i < topIns.Count; i++)
        {
            for (int j = 0; j < bottomIns.Count; j++)
            {
                SetCompareTop(topIns[i], bottomIns[j]);
            }
        }
    }

    public void SetCompareTop(GUIBase _top, GUIBase _bottom)
    {
        if (_top == null || _bottom == null)
        {
            return;
        }
        // Only a top window whose layer is not above the bottom one is moved. Its z becomes
        // -(bottom layer + 1000) / 100 while x and y stay, so bottom layer 5 gives -10.05.
        if (_top.Layer <= _bottom.Layer)
        {
            _top.transform.localPosition = new Vector3(_top.transform.localPosition.x, _top.transform.localPosition.y, -((int)_bottom.Layer + 1000) / 100f);
        }
    }
    #endregion



    /// <summary>
    /// 生成UI 如果存在直接打开
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_needOpen"> 是否生成就打开 否： 隐藏  </param>
    public void GenGUI(GUIType _type, bool _needOpen = true, SubGUIType _subType = SubGUIType.NONE, GUIType _baseOn = GUIType.NONE, System.Action<GUIBase> _callback = null)
    {
        // Runs the callback once per window of the type. Existing windows open with OpenUI(_type)
        // alone, while new ones also receive the base type.
        List<string> curBelongUI = GetNewUIByType(_type);

        for (int i = 0; i < curBelongUI.Count; i++)
        {
            string curname = curBelongUI[i];
            //如果字典中包含该ui则直接弹出
            if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null)
            {
                if (_needOpen) { uiDictionary[curname].OpenUI(_type); }
                if (_callback != null) { _callback(uiDictionary[curname]); }
            }
            else//如果字典中不包含则生成
            {

                GenGUI(curname, _needOpen, _type, _subType, _baseOn, _callback);
            }
        }

    }
    public GUIBase GenGUI(string _name, bool _needOpen, GUIType _belongType = GUIType.NONE, SubGUIType _subType = SubGUIType.NONE, GUIType _baseOn = GUIType.NONE, System.Action<GUIBase> _callback = null)
    {

        if (uiDictionary.ContainsKey(_name) && uiDictionary[_name] != null)////如果字典中包含该ui则直接弹出
        {
            // The callback runs before the open or close, so it sees the window in its previous
            // state; an existing window is closed when _needOpen is false.
            if (_callback != null) { _callback(uiDictionary[_name]); }
            return _needOpen ? uiDictionary[_name].OpenUI(GUIType.NONE) : uiDictionary[_name].CloseUI();
        }
        else//如果字典中不包含则生成
        {
            // Loaded by the guiTable name, so the prefab name must equal the key that GetGui and
            // the other lookups use.
            Object loadPrefab = exResources.GetResource(ResourceType.GUI, _name);
            if (loadPrefab == null)
            {
                Debug.LogError("找不到名为：" + _name + "的UI预制");
                return null;
            }
            GameObject ui = Instantiate((Object)loadPrefab) as GameObject;
            ui.transform.parent = newUIRoot.transform;
            ui.transform.localScale = Vector3.one;
            ui.transform.localPosition = Vector3.zero;
            // Renamed to the prefab's name, dropping the "(Clone)" suffix that Instantiate adds.
            ui.name = loadPrefab.name;
            loadPrefab = null;

            UIAnchor anchor = ui.GetComponent<UIAnchor>();
            // Deactivated before setup, so a window generated with _needOpen false stays hidden.
            ui.SetActive(false);
            //anchor生成的时候把摄像机设置好
            if (anchor != null)
            {
                // Anchors are pointed at the UI camera from GameCenter.cameraMng, which must exist
                // before any anchored window is generated.
                anchor.uiCamera = GameCenter.cameraMng.uiCamera;
            }
            GUIBase guibase = ui.GetComponent<GUIBase>();
            if (guibase != null)
            {
                // Registered before opening, so code run by OpenUI or the callback can already
                // find the window through GetGui.
                uiDictionary[_name] = guibase;

                if (_subType != SubGUIType.NONE)//子界面
                {
                    guibase.InitSubGUIType = _subType;
                }
                if (_needOpen) //直接生成并打开的
                {
                    guibase.OpenUI(_baseOn, _belongType);
                }

                if (_callback != null) { _callback(guibase); }
                return guibase;
            }
            else
            {
                // The instance without a GUIBase stays inactive under the root and is not stored,
                // so a later call creates another one.
                Debug.LogError("在" + _name + " UI预制上找不到 GUIBase 组件！");
                return null;
            }
        }
    }


    /// <summary>
    /// 隐藏ui的公共方法
    /// !!! 不要在其它脚本直接调用 ，除非你知道你在做什么
    /// </summary>
    /// <param name="_type"></param>
    public void HideGUI(GUIType _type)
    {
        //引导 成就 物品详情的界面 切换到其他界面时 不关闭 悬浮在后面 可给点击 方便
        switch (_type)
        {
            case GUIType.RUNACTIVE:
            case GUIType.FUNCTIONREWARD:
            case GUIType.REWARDCOLLECTION:
            case GUIType.HOME:
            case GUIType.MESSAGE:
            case GUIType.CHAT:
            case GUIType.SKILLRELEASE:
                // These types are only closed and kept in uiDictionary, so reopening them needs no
                // new load; every other type is released and destroyed.
                List<string> subListFloating = GetNewUIByType(_type);
                for (int i = 0; i < subListFloating.Count; i++)
                {
                    string curname = subListFloating[i];
                    if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null)
                    {
                        GUIBase guibase = uiDictionary[curname];
                        guibase.CloseUI();
                    }
                }
                break;
            default:
                ReleaseGUI(_type);
                break;
        }
        Utils.TryGC();
    }
    /// <summary>
    /// 释放指定的ui，即从字典里删除，再销毁gameobject
    /// 按固定格式获取ui的代码要求是ui名不可变才行 ，已知的固定格式的ui需要在这里添加代码 
    /// </summary>
    /// <param name="_type"></param>
    public void ReleaseGUI(GUIType _type)
    {
        List<string> curBelongUI = GetNewUIByType(_type);

        for (int i = 0; i < curBelongUI.Count; i++)
        {
            string curname = curBelongUI[i];

            //如果字典中存在，且生成了ui则，则destroy后，删除字典记录
            if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null && string.Equals(curname, "mainUI/FarmeMaskWnd") == false)
            {
                // Closed first so the window's own close step runs, then removed from uiDictionary
                // so no lookup returns a destroyed window, then destroyed at once.
                GUIBase guibase = uiDictionary[curname];
                guibase.CloseUI();
                uiDictionary[curname] = null;
                uiDictionary.Remove(curname);
                DestroyImmediate(guibase.gameObject, true);
                DestroyImmediate(guibase, true);
            }
        }
    }

    /// <summary>
    /// 从 当前界面 退到之前界面
    /// </summary>
    /// <param name="_backtype"></param>
    /// <param name="_curType"></param>
    public void BackToUI(GUIType _backtype, GUIType _curType)
    {
        // Types can share windows. For example, going back from JACKETPOTLUCKYCIRCLE to
        // JACKETPOTGOLDBOX puts RandomChestMainWnd in both lists, so it is closed and then opened
        // again in the same pass.
        List<string> shutUI = GetNewUIByType(_curType);     // 本该关闭界面
        List<string> backUI = GetNewUIByType(_backtype); //本该打开的界面

        // Only the first occurrence of the current type is removed, and the back type is not
        // pushed onto the stack.
        if (curOpenedTypeList.Contains(_curType))
        {
            curOpenedTypeList.Remove(_curType);
        }

        foreach (var item in uiDictionary)
        {
            GUIBase guibase = item.Value;
            if (guibase.isActiveAndEnabled)
            {
                if (shutUI.Contains(item.Key))
                { guibase.CloseUI(); }
            }
            // Back windows are opened whether or not they were active.
            if (backUI.Contains(item.Key))
            {
                guibase.OpenUI(_backtype);
            }

        }


        for (int i = 0; i < backUI.Count; i++)
        {
            string curname = backUI[i];
            // Only back windows missing from uiDictionary are generated here; the ones found were
            // opened by the loop above.
            if (uiDictionary.ContainsKey(curname) && uiDictionary[curname] != null) { continue; };

            GenGUI(curname, true, _backtype, SubGUIType.NONE, GUIType.NONE, x =>
            {
                SetCompareTop(_backtype, GUIType.NONE);
            });
        }
    }
}
