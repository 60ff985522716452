/*
 * Keeps the client-side state for first-charge, growth-fund, pass-reward and a set of timed
 * recharge and purchase activities, and keeps the matching red-point markers up to date. Init
 * builds lists from config tables, subscribes to player and backpack updates, registers one
 * handler per server reply, and then sends the initial data requests. Each S2C_ handler casts its
 * packet, creates or updates a cur*Info object, raises an Action callback for the UI and usually
 * re-evaluates a red point through GameCenter.mainPlayerMng. CreateNew reuses an existing
 * GameCenter.rechargeRewardMng by calling UnRegist before Init. The C2S_ claim methods check bag
 * space or owned amounts locally and send nothing when that check fails.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 充值奖励
/// </summary>
public class RechargeRewardMng
{
    #region 变量

    /// <summary>
    /// Only reset in the shown code: Init and UnRegist both set it back to false.
    /// </summary>
    public bool isLinkrecharge = false;
    /// <summary>
    /// Written by S2C_GotDoubleRecharge from the double-recharge list and reset to NONE by
    /// UnRegist; Init does not touch it.
    /// </summary>
    public DoubleRechargeType type = DoubleRechargeType.NONE;

    /// <summary>
    /// Set back to true by both Init and UnRegist, so every fresh session starts with it true.
    /// </summary>
    protected bool firstInto = true;
    protected int chargeTimes = 0;
    /// <summary>
    /// Filled from recharge_draw_id in S2C_FirstChargeItem through the ChargeFirstID property.
    /// </summary>
    protected int chargeFirstID = 0;
    /// <summary>
    /// Filled from recharge_draw_money in S2C_FirstChargeItem; Init and UnRegist do not reset this
    /// one.
    /// </summary>
    protected int chargemoneynum = 0;
    /// <summary>
    /// S2C_FirstChargeItem adds the FirstCharge red point when this is 0 and removes it for any
    /// other value.
    /// </summary>
    protected int firstRewardState = 0;

    /// <summary>
    /// Raised at the end of S2C_FirstChargeItem, after the FirstCharge red point has been updated.
    /// </summary>
    public System.Action OnFirstChargeEvent;
    /// <summary>
    /// Raised by S2C_FirstReceiveSucc only while the claimed id is below half the size of
    /// firstChargeList; otherwise the CHARGEREWARD window is hidden instead.
    /// </summary>
    public System.Action OnFirstSuccUpdate;


    /// <summary>
    /// Week and month triples are only reset and exposed through properties in this class;
    /// UpdateChargeRedPoint reads only its _reward argument for these two types.
    /// </summary>
    protected int weekSort = 0;
    protected int weekReach = 0;
    protected int weekReward = 0;

    protected int monthSort = 0;
    protected int monthReach = 0;
    protected int monthReward = 0;

    /// <summary>
    /// Sort acts as an on/off gate (0 means off), Reach is compared with each entry's Day and
    /// Reward with each entry's ID in UpdateChargeRedPoint and UpdateFirstRewardCanGet.
    /// </summary>
    protected int loginRedSort = 0;
    protected int loginRedReach = 0;
    protected int loginRedReward = 0;

    /// <summary>
    /// Filled by S2C_GrowRewardInfo; the GrowReward red point is shown when growSorthave is nonzero
    /// and growcanfetchedid is greater than growfetchedid.
    /// </summary>
    protected int growSorthave = 0;
    protected int growcanfetchedid = 0;
    protected int growfetchedid = 0;

    /// <summary>
    /// Raised on every growth-fund reply, before the GrowReward red point is recomputed.
    /// </summary>
    public System.Action OnGrowRewardEvent;


    /// <summary>
    /// Gate, reached-days and claimed-ID values for the ContinueReward type, compared against
    /// rechargeDayList entries from index 1 up to the one before the last.
    /// </summary>
    protected int continueSort = 0;
    protected int continueReach = 0;
    protected int continueReward = 0;

    /// <summary>
    /// daysSort gates the DaysCharge red point and daysReach must be at least 300 for it to appear;
    /// only rechargeDayList[0] is checked for that type.
    /// </summary>
    protected int daysSort = 0;
    protected int daysReach = 0;
    protected int daysReward = 0;

    public System.Action OnRechargeRewardEvent;
    public System.Action OnReceiveEvent;

    /// <summary>
    /// Rebuilt from the first-charge config table in every Init; S2C_FirstReceiveSucc uses Count /
    /// 2 as the threshold for closing the reward window.
    /// </summary>
    public List<FirstChargeInfo> firstChargeList = new List<FirstChargeInfo>();
    /// <summary>
    /// Recreated on every growth-fund reply from its step value, with a step of 0 turned into 1.
    /// </summary>
    public ChargeGrowInfo chargeGrowInfo = null;
    public bool isGrowthEffectShow = true;


    /// <summary>
    /// One entry per config row, built with the player's Prof; read by the ChargeLoginReward
    /// red-point and first-claimable scans.
    /// </summary>
    public List<ChargeLoginRewardInfo> chargeLoginRedList = new List<ChargeLoginRewardInfo>();
    /// <summary>
    /// Index 0 serves the DaysCharge red point, while indices 1 to Count-2 serve the ContinueReward
    /// scans.
    /// </summary>
    public List<RechargeDayInfo> rechargeDayList = new List<RechargeDayInfo>();

    /// <summary>
    /// Keyed by each entry's diamond value, so a later packet entry with the same diamond replaces
    /// the stored one; cleared when the activity title reply has an end time of 0.
    /// </summary>
    protected FDictionary continueRechargeDic = new FDictionary();

    //关卡活动
    private Dictionary<int, PassRewardInfo> passActivityDic = new Dictionary<int, PassRewardInfo>();
    /// <summary>
    /// Replaced by a new list built from passActivityDic.Values after each activity reply, so a
    /// reference taken earlier keeps the old snapshot.
    /// </summary>
    public List<PassRewardInfo> passActivityList = new List<PassRewardInfo>();


    //关卡成就
    private Dictionary<int, PassRewardInfo> passAchievementDic = new Dictionary<int, PassRewardInfo>();
    /// <summary>
    /// Rebuilt the same way as passActivityList, but from passAchievementDic after each reply of
    /// type 1.
    /// </summary>
    public List<PassRewardInfo> passAchievementList = new List<PassRewardInfo>();

    //闯关掉落奖励列表
    public List<item_list> dungeonRewardList = new List<item_list>();

    //提升激活奖励列表
    public List<EquipmentInfo> receiveRewardList = new List<EquipmentInfo>();

    /// <summary>
    /// Cleared and refilled from show_type on every S2C_ReceiveRepeatRecharge reply, whatever the
    /// reward type.
    /// </summary>
    public List<friend_name_list> namelist = new List<friend_name_list>();

    //战力提升冲级豪礼相关
    public System.Action OnLimitedTimeKillInfo;
    public System.Action OnPropsForInfo;
    public System.Action OnWeeklyBenefitsInfo;
    public System.Action OnSingleChargeInfo;
    public System.Action OnRepeatChargeInfo;
    public System.Action OnBuyChargeInfo;
    public System.Action OnRepeatDailyChargeInfo;
    public System.Action OnBuyChargeDailyInfo;
    public System.Action OnSystemDiscountInfo;
    public System.Action OnDoubleRechargeInfo;
    public System.Action OnRestDoubleRechargeInfo;
    public System.Action OnRestThreeRechargeInfo;
    public System.Action OnSpecialDropInfo;
    public System.Action OnGiftChargeInfo;
    public System.Action OnExchangeInfo;
    public System.Action OnFestivalLoginInfo;
    /// <summary>
    /// openTime and endTime come straight from the continue-recharge title reply; an endTime of 0
    /// also clears continueRechargeDic.
    /// </summary>
    public int openTime;
    public int endTime;
    /// <summary>
    /// Raised after each title reply, once openTime, endTime and any clearing of
    /// continueRechargeDic are already done.
    /// </summary>
    public System.Action UpdateOpenActivity;
    /// <summary>
    /// The cur*Info fields stay null until their first reply; later replies call Update on the same
    /// object, so UI code holding a reference sees the new data.
    /// </summary>
    protected WeeklyBenefitsInfo curWeeklyBenefitsInfo = null;
    protected PropsForInfo curPropsForInfo = null;
    protected LimitedTimeKillInfo curLimitedTimeKillInfo = null;

    
    protected SingleRechargeInfo curSingleRechargeInfo = null;
    protected RepeatRechargeInfo curRepeatRechargeInfo = null;
    protected RepeatDailyRechargeInfo curRepeatDailyRechargeInfo = null;
    protected RepeatBuyInfo curRepeatBuyInfo = null;
    protected RepeatBuyDailyInfo curRepeatBuyDailyInfo = null;
    protected SystemDiscountInfo curSystemDiscountInfo = null;
    protected DoubleRechargeInfo curDoubleRechargeInfo = null;
    protected RestDoubleRechargeInfo curRestDoubleRechargeInfo = null;
    protected RestThreeRechargeInfo curRestThreeRechargeInfo = null;
    protected SpecialDropInfo curSpecialDropInfo = null;
    protected GiftRechargeInfo curGiftRechargeInfo = null;
    protected ExchangeInfo curExchangeInfo = null;
    protected FestivalInfo curFestivalInfo = null;
    /// <summary>
    /// Result lists for claimed rewards: each one is cleared at the start of its handler and
    /// refilled, and the same instance is handed to RandomBoxReward each time.
    /// </summary>
    protected List<EquipmentInfo> receiveSingleList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> receiveRepeatList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> receiveBuyList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> weeklyBenefitsList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> propsForList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> timeKillList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> receiveGiftList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> homeRewardGiftList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> receiveExchangeList = new List<EquipmentInfo>();
    /// <summary>
    /// Receives homeRewardGiftList for reward type 105 instead of the reward box being shown.
    /// </summary>
    public System.Action<List<EquipmentInfo>> OnHomeRewardEvent;
    //等级奖励
    public LevRewardInfo levRewardInfo = null;
    public System.Action OnLevRewardInfoUpdate;
    public System.Action OnPassRewardInfoUpdate;
    //闯关掉落奖励
    public System.Action OnDungeonDropRewardUpdate;

    //连续充值
    public System.Action updateContinueRecharge;


    /// <summary>
    ///ChargeRewardRedPiont 充值奖励红点通知（充值红点 ，和首充 每日充值)
    /// </summary>
    public System.Action ChargeRewardRedPiontEvent;
    public System.Action GMchargeRedPiontEvent;
    /// <summary>
    /// Raised at the end of UpdateGMchargeRedPoint, even when HasStart is 0 and festivalRedPoint
    /// stays empty.
    /// </summary>
    public System.Action GMfestivalRedPiontEvent;
    #endregion

    #region 属性
    public bool FirstInto
    {
        get { return firstInto; }
        set { firstInto = value; }
    }
    public int ChargeTimes//充值次数
    {
        get { return chargeTimes; }
        set { chargeTimes = value; }
    }
    public int ChargeFirstID//首次充值领取ID
    {
        get { return chargeFirstID; }
        set { chargeFirstID = value; }
    }
    public int ChargeMoneyNum//钻石数
    {
        get { return chargemoneynum; }
        set { chargemoneynum = value; }
    }
    public int FirstRewardState//状态  0为可以领取，1 为已领取，2或其他 不能领取
    {
        get { return firstRewardState; }
        set { firstRewardState = value; }
    }

    public int WeekSort
    {
        get { return weekSort; }
        set { weekSort = value; }
    }

    public int WeekReach
    {
        get { return weekReach; }
        set { weekReach = value; }
    }

    public int WeekReward
    {
        get { return weekReward; }
        set { weekReward = value; }
    }

    public int MonthSort
    {
        get { return monthSort; }
        set { monthSort = value; }
    }

    public int MonthReach
    {
        get { return monthReach; }
        set { monthReach = value; }
    }

    public int MonthReward
    {
        get { return monthReward; }
        set { monthReward = value; }
    }

    public int LoginRedSort
    {
        get { return loginRedSort; }
        set { loginRedSort = value; }
    }

    public int LoginRedReach
    {
        get { return loginRedReach; }
        set { loginRedReach = value; }
    }

    public int LoginRedReward
    {
        get { return loginRedReward; }
        set { loginRedReward = value; }
    }

    public int GrowSortHave
    {
        get { return growSorthave; }
        set { growSorthave = value; }
    }

    public int GrowCanFetchedId
    {
        get { return growcanfetchedid; }
        set { growcanfetchedid = value; }
    }

    public int GrowFetchedId
    {
        get { return growfetchedid; }
        set { growfetchedid = value; }
    }

    public int ContinueSort
    {
        get { return continueSort; }
        set { continueSort = value; }
    }

    public int ContinueReach
    {
        get { return continueReach; }
        set { continueReach = value; }
    }

    public int ContinueReward
    {
        get { return continueReward; }
        set { continueReward = value; }
    }

    public int DaysSort
    {
        get { return daysSort; }
        set { daysSort = value; }
    }

    public int DaysReach
    {
        get { return daysReach; }
        set { daysReach = value; }
    }

    public int DaysReward
    {
        get { return daysReward; }
        set { daysReward = value; }
    }

    /// <summary>
    /// Returns the live dictionary and not a copy, so callers see later inserts and the clearing
    /// done by S2C_GetOpenActivity.
    /// </summary>
    public FDictionary ContinueRechargeDic
    {
        get { return continueRechargeDic; }
    }

    #endregion

    #region 方法

    /// <summary>
    /// Builds and initialises a new manager when GameCenter.rechargeRewardMng is null; otherwise it
    /// detaches the existing one with UnRegist, re-runs Init on it and returns that same object. It
    /// does not assign GameCenter.rechargeRewardMng itself.
    /// </summary>
    public static RechargeRewardMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.rechargeRewardMng == null)
        {
            RechargeRewardMng mng = new RechargeRewardMng();
            mng.Init(_mng);
            return mng;
        }
        else
        {
            // UnRegist must come before Init here, because Init subscribes and registers again and
            // also clears the lists the reused instance still holds.
            GameCenter.rechargeRewardMng.UnRegist(_mng);
            GameCenter.rechargeRewardMng.Init(_mng);
            return GameCenter.rechargeRewardMng;
        }
    }

    /// <summary>
    /// Order matters: the config lists are rebuilt and counters zeroed first, then events and reply
    /// handlers are hooked up, and only after that are the requests sent, so replies find their
    /// handlers in place.
    /// </summary>
    protected void Init(MainPlayerMng _mng)
    {
        // On a reused instance these lists still hold the previous session's entries; without
        // clearing them the Init* methods would append duplicates.
        firstChargeList.Clear();
        chargeLoginRedList.Clear();
        rechargeDayList.Clear();
        InitFirstChargeInfoList(_mng);
        InitChargeLoginRedInfoList(_mng);
        InitRechargeDayInfoList(_mng);

        // The pass dictionaries only add ids not already present; UnRegist clears them, so on
        // reuse they are refilled with fresh PassRewardInfo objects.
        InitePassActivityData();
        InitePassAchievementData();


        chargeGrowInfo = null;
        firstInto = true;

        isLinkrecharge = false;

        chargeTimes = 0;
        chargeFirstID = 0;
        firstRewardState = 0;

        weekSort = 0;
        weekReach = 0;
        weekReward = 0;

        monthSort = 0;
        monthReach = 0;
        monthReward = 0;

        loginRedSort = 0;
        loginRedReach = 0;
        loginRedReward = 0;

        growSorthave = 0;
        growcanfetchedid = 0;
        growfetchedid = 0;

        continueSort = 0;
        continueReach = 0;
        continueReward = 0;

        daysSort = 0;
        daysReach = 0;
        daysReward = 0;

        weekRedPoint.Clear();
        monthRedPoint.Clear();
        loginRedPoint.Clear();
        growRedPoint.Clear();
        continueRedPoint.Clear();
        dayRedPoint.Clear();

        singleRedPoint.Clear();
        repeatRedPoint.Clear();

        dayChargeRedPoint.Clear();
        daySpendRedPoint.Clear();
        allChargeRedPoint.Clear();
        allSpendRedPoint.Clear();

        receiveRewardList.Clear();

        continueRechargeDic.Clear();

        // Paired with the removals in UnRegist; a level change re-requests activity data and
        // backpack changes re-check the PropsFor red point.
        _mng.MainPlayerInfo.OnBaseUpdate += AskPlayerLevelRewardData;
        GameCenter.inventoryMng.OnBackpackUpdate += CheckPropsForRedPoint;

        // Each ReplyID maps to one S2C_ handler; UnRegist removes the same pairs.
        MsgHander.Regist((int)ReplyID.PT_FIRST_RECHARGE_ITEM_REPLY, S2C_FirstChargeItem);
        MsgHander.Regist((int)ReplyID.PT_GROW_FUND_INFO_REPLY, S2C_GrowRewardInfo);
        MsgHander.Regist((int)ReplyID.PT_FIRST_RECEIVE_SUCC_REPLY, S2C_FirstReceiveSucc);

        MsgHander.Regist((int)ReplyID.PT_GOT_SINGLE_RECHARGE, S2C_GotSingleRecharge);
        MsgHander.Regist((int)ReplyID.PT_GOT_REPEAT_RECHARGE, S2C_GotRepeatRecharge);
        MsgHander.Regist((int)ReplyID.PT_GOT_DAILY_REPEAT_RECHARGE, S2C_GotDailyRepeatRecharge);
        MsgHander.Regist((int)ReplyID.PT_GOT_GIFT_RECHARGE, S2C_GotGiftRecharge);
        MsgHander.Regist((int)ReplyID.PT_RECEIVE_SINGLE_REWARD, S2C_ReceiveSingleRecharge);
        MsgHander.Regist((int)ReplyID.PT_RECEIVE_REPEAT_REWARD, S2C_ReceiveRepeatRecharge);
        MsgHander.Regist((int)ReplyID.PT_RECEIVE_GIFT_REWARD, S2C_ReceiveGiftRecharge);



        MsgHander.Regist((int)ReplyID.PT_ACT_LEV_RANK_REPLY, S2C_GetLevRewardInfo);
        MsgHander.Regist((int)ReplyID.PT_BARRIER_REWARDS_INFO_REPLY, S2C_GetPassRewardInfo);
        MsgHander.Regist((int)ReplyID.PT_GM_ACT_EXCHANGE_GET, S2C_GotExchangeInfo);
        MsgHander.Regist((int)ReplyID.PT_PICKED_EXCHANGE, S2C_ReceiveExchange);
        MsgHander.Regist((int)ReplyID.PT_GM_ACT_ACC_LOGIN_RESULT, S2C_GotFestivalLoginInfo);
        MsgHander.Regist((int)ReplyID.PT_GM_CONTINU_RECHARGE_INFO, S2C_GetContinueRecharge);
        MsgHander.Regist((int)ReplyID.PT_GM_CONTINU_RECHARGE_TITLE, S2C_GetOpenActivity);

        MsgHander.Regist((int)ReplyID.PT_GOT_DAILY_REPEAT_BUY, S2C_GotRepeatDailyBuy);
        MsgHander.Regist((int)ReplyID.PT_GOT_REPEAT_BUY, S2C_GotRepeatBuy);
        MsgHander.Regist((int)ReplyID.PT_GOT_DOUBLE_RECHARGE, S2C_GotDoubleRecharge);
        MsgHander.Regist((int)ReplyID.PT_REST_DOUBLE_RECHARGE, S2C_GotRestDoubleRecharge);
        MsgHander.Regist((int)ReplyID.PT_GOT_THREE_RECHARGE, S2C_GotThreeRecharge);
        MsgHander.Regist((int)ReplyID.PT_SYSTEM_DISCOUNT, S2C_SystemDiscount);
        MsgHander.Regist((int)ReplyID.PT_WEEKLY_BENEFITS, S2C_WeeklyBenefits);
        MsgHander.Regist((int)ReplyID.PT_PROPSFOR, S2C_PropsFor);
        MsgHander.Regist((int)ReplyID.PT_LIMITEDTIMEKILL, S2C_LimitedTimeKill);
        MsgHander.Regist((int)ReplyID.PT_SPECIALDROP, S2C_SpecialDrop);

        // Cleared so that the next level-rank reply builds a new LevRewardInfo instead of updating
        // the old session's object.
        levRewardInfo = null;


        // Initial data requests; their replies come back asynchronously through the handlers
        // registered above. First-charge info is requested later by C2S_RequestRecharge.
        C2S_AskGrowRewardInfo();
        C2S_RequestSingleRecharge();
        C2S_RequestRepeatRecharge();
        C2S_RequestRepeatRechargeDaily();
        C2S_RequestRepeatBuy();
        C2S_RequestRepeatDailyBuy();
        C2S_DoubleRecharge();
        C2S_ThreeRecharge();
        C2S_RestDoubleRecharge();
        C2S_RequestGiftRecharge();
        C2S_RequestOpenActivity();

        C2S_SystemDiscount();
        C2S_WeeklyBenefits();
        C2S_PropsFor();
        C2S_LimitedTimeKill();
        C2S_SpecialDrop();

        C2S_RequestLevRewardInfo();
        C2S_RequestExchangeData();
        C2S_RequestFestivalData();
        // One request per PassRewardType; the reply's type field decides which dictionary
        // S2C_GetPassRewardInfo updates.
        C2S_RequestPassRewardInfo((int)(PassRewardType.Achievement));
        C2S_RequestPassRewardInfo((int)(PassRewardType.Activity));
    }

    /// <summary>
    /// Undoes Init's subscriptions and handler registrations and resets counters and red-point
    /// lists. Most cur*Info fields are set to null, and the pass dictionaries are cleared so the
    /// next Init fills them again.
    /// </summary>
    protected void UnRegist(MainPlayerMng _mng)
    {
        _mng.MainPlayerInfo.OnBaseUpdate -= AskPlayerLevelRewardData;
        GameCenter.inventoryMng.OnBackpackUpdate -= CheckPropsForRedPoint;

        firstInto = true;
        isLinkrecharge = false;
        chargeTimes = 0;
        chargeFirstID = 0;
        firstRewardState = 0;

        weekSort = 0;
        weekReach = 0;
        weekReward = 0;

        monthSort = 0;
        monthReach = 0;
        monthReward = 0;

        loginRedSort = 0;
        loginRedReach = 0;
        loginRedReward = 0;

        growSorthave = 0;
        growcanfetchedid = 0;
        growfetchedid = 0;

        continueSort = 0;
        continueReach = 0;
        continueReward = 0;

        daysSort = 0;
        daysReach = 0;
        daysReward = 0;


        weekRedPoint.Clear();
        monthRedPoint.Clear();
        loginRedPoint.Clear();
        growRedPoint.Clear();
        continueRedPoint.Clear();
        dayRedPoint.Clear();

        singleRedPoint.Clear();
        repeatRedPoint.Clear();

        dayChargeRedPoint.Clear();
        daySpendRedPoint.Clear();
        allChargeRedPoint.Clear();
        allSpendRedPoint.Clear();

        MsgHander.UnRegist((int)ReplyID.PT_GROW_FUND_INFO_REPLY, S2C_GrowRewardInfo);

        MsgHander.UnRegist((int)ReplyID.PT_FIRST_RECHARGE_ITEM_REPLY, S2C_FirstChargeItem);
        MsgHander.UnRegist((int)ReplyID.PT_FIRST_RECEIVE_SUCC_REPLY, S2C_FirstReceiveSucc);

        MsgHander.UnRegist((int)ReplyID.PT_ACT_LEV_RANK_REPLY, S2C_GetLevRewardInfo);
        MsgHander.UnRegist((int)ReplyID.PT_BARRIER_REWARDS_INFO_REPLY, S2C_GetPassRewardInfo);


        MsgHander.UnRegist((int)ReplyID.PT_GOT_SINGLE_RECHARGE, S2C_GotSingleRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_GOT_REPEAT_RECHARGE, S2C_GotRepeatRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_GOT_DAILY_REPEAT_RECHARGE, S2C_GotDailyRepeatRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_GOT_GIFT_RECHARGE, S2C_GotGiftRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_RECEIVE_SINGLE_REWARD, S2C_ReceiveSingleRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_RECEIVE_REPEAT_REWARD, S2C_ReceiveRepeatRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_RECEIVE_GIFT_REWARD, S2C_ReceiveGiftRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_GM_ACT_EXCHANGE_GET, S2C_GotExchangeInfo);
        MsgHander.UnRegist((int)ReplyID.PT_PICKED_EXCHANGE, S2C_ReceiveExchange);
        MsgHander.UnRegist((int)ReplyID.PT_GM_ACT_ACC_LOGIN_RESULT, S2C_GotFestivalLoginInfo);
        MsgHander.UnRegist((int)ReplyID.PT_GM_CONTINU_RECHARGE_INFO, S2C_GetContinueRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_GM_CONTINU_RECHARGE_TITLE, S2C_GetOpenActivity);
        MsgHander.UnRegist((int)ReplyID.PT_GOT_REPEAT_BUY, S2C_GotRepeatBuy);
        MsgHander.UnRegist((int)ReplyID.PT_GOT_DAILY_REPEAT_BUY, S2C_GotRepeatDailyBuy);
        MsgHander.UnRegist((int)ReplyID.PT_GOT_DOUBLE_RECHARGE, S2C_GotDoubleRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_REST_DOUBLE_RECHARGE, S2C_GotRestDoubleRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_GOT_THREE_RECHARGE, S2C_GotThreeRecharge);
        MsgHander.UnRegist((int)ReplyID.PT_SYSTEM_DISCOUNT, S2C_SystemDiscount);
        MsgHander.UnRegist((int)ReplyID.PT_WEEKLY_BENEFITS, S2C_WeeklyBenefits);
        MsgHander.UnRegist((int)ReplyID.PT_PROPSFOR, S2C_PropsFor);
        MsgHander.UnRegist((int)ReplyID.PT_LIMITEDTIMEKILL, S2C_LimitedTimeKill);
        MsgHander.UnRegist((int)ReplyID.PT_SPECIALDROP, S2C_SpecialDrop);

        curSingleRechargeInfo = null;
        curRepeatRechargeInfo = null;
        curRepeatDailyRechargeInfo = null;
        curGiftRechargeInfo = null;
        curDoubleRechargeInfo = null;
        curRepeatBuyInfo = null;
        curRepeatBuyDailyInfo = null;
        curSystemDiscountInfo = null;
        curExchangeInfo = null;
        curFestivalInfo = null;
        curRestDoubleRechargeInfo = null;
        // Reset together with the info objects so a new session does not keep the previous
        // double-recharge mode.
        type = DoubleRechargeType.NONE;

        passActivityDic.Clear();
        passAchievementDic.Clear();
    }

    /// <summary>
    /// 初始化首冲列表
    /// </summary>
    protected void InitFirstChargeInfoList(MainPlayerMng _mng)
    {
        // Adds one FirstChargeInfo per row, in the order FDictionary.Values yields them; that
        // order sets the positions used elsewhere, such as the Count / 2 threshold.
        FDictionary rechargeTable = ConfigMng.Instance.GetRechargeFirstRefTable();

        foreach (ChargeFirstRef reference in rechargeTable.Values)
        {
            FirstChargeInfo info = new FirstChargeInfo(reference);
            if (info != null)
            {
                this.firstChargeList.Add(info);
            }
        }
    }

    /// <summary>
    /// 初始化充值红包
    /// </summary>
    protected void InitChargeLoginRedInfoList(MainPlayerMng _mng)
    {
        // Each entry is built with the player's Prof, so Init has to run after MainPlayerInfo is
        // available.
        FDictionary rechargeTable = ConfigMng.Instance.GetRechargeLoginRefTable();

        foreach (ChargeLoginRedRewardRef reference in rechargeTable.Values)
        {
            ChargeLoginRewardInfo info = new ChargeLoginRewardInfo(reference, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                this.chargeLoginRedList.Add(info);
            }
        }
    }

    /// <summary>
    /// 每日充值
    /// </summary>
    protected void InitRechargeDayInfoList(MainPlayerMng _mng)
    {
        // Same pattern as the charge login list; the resulting order matters, because index 0 and
        // the 1..Count-2 range are used for different reward types.
        FDictionary rechargeTable = ConfigMng.Instance.GetRechargeDaysRewardRefTable();

        foreach (RechargeDaysRewardRef reference in rechargeTable.Values)
        {
            RechargeDayInfo info = new RechargeDayInfo(reference, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                this.rechargeDayList.Add(info);
            }
        }
    }

    #region 战力提升冲级豪礼

    /// <summary>
    /// Read-only accessors; each returns null until the matching reply has arrived, so UI code must
    /// check before reading.
    /// </summary>
    public WeeklyBenefitsInfo CurWeeklyBenefitsInfo
    {
        get { return curWeeklyBenefitsInfo; }
    }

    public PropsForInfo CurPropsForInfo
    {
        get { return curPropsForInfo; }
    }

    public LimitedTimeKillInfo CurLimitedTimeKillInfo
    {
        get { return curLimitedTimeKillInfo; }
    }

    public SingleRechargeInfo CurSingleRechargeInfo
    {
        get { return curSingleRechargeInfo; }
    }

    public RepeatRechargeInfo CurRepeatRechargeInfo
    {
        get { return curRepeatRechargeInfo; }
    }

    public RepeatDailyRechargeInfo CurRepeatDailyRechargeInfo
    {
        get { return curRepeatDailyRechargeInfo; }
    }

    public RepeatBuyInfo CurRepeatBuyInfo
    {
        get { return curRepeatBuyInfo; }
    }

    public RepeatBuyDailyInfo CurRepeatBuyDailyInfo
    {
        get { return curRepeatBuyDailyInfo; }
    }

    public SystemDiscountInfo CurSystemDiscountInfo
    {
        get { return curSystemDiscountInfo; }
    }

    public DoubleRechargeInfo CurDoubleRechargeInfo
    {
        get { return curDoubleRechargeInfo; }
    }

    public RestDoubleRechargeInfo CurRestDoubleRechargeInfo
    {
        get { return curRestDoubleRechargeInfo; }
    }

    public RestThreeRechargeInfo CurRestThreeRechargeInfo
    {
        get { return curRestThreeRechargeInfo; }
    }
    public SpecialDropInfo CurSpecialDropInfo
    {
        get { return curSpecialDropInfo; }
    }

    public GiftRechargeInfo CurGiftRechargeInfo
    {
        get { return curGiftRechargeInfo; }
    }

    public ExchangeInfo CurExchangeInfo
    {
        get { return curExchangeInfo; }
    }
    public FestivalInfo CurFestivalInfo
    {
        get { return curFestivalInfo; }
    }
    #endregion

    #region GetMsg_成长基金

    /// <summary>
    /// Copies have, can_fetch_id and fetched_id, rebuilds chargeGrowInfo and then updates the red
    /// point. Example: have=1, can_fetch_id=3, fetched_id=2 adds GrowReward, while have=0 or
    /// can_fetch_id=2 removes it.
    /// </summary>
    protected void S2C_GrowRewardInfo(Pt _info)
    {
        pt_grow_fund_info_f122 info = _info as pt_grow_fund_info_f122;
        if (info != null)
        {
            growSorthave = (int)info.have;
            growcanfetchedid = (int)info.can_fetch_id;
            growfetchedid = (int)info.fetched_id;
            // A step of 0 from the server is passed to ChargeGrowInfo as 1.
            chargeGrowInfo = new ChargeGrowInfo(info.step == 0 ? 1 : info.step);

            if (OnGrowRewardEvent != null)
            {
                OnGrowRewardEvent();
            }

            if (growSorthave != 0 && growcanfetchedid > growfetchedid)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GrowReward);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GrowReward);
            }
        }
    }

    /// <summary>
    /// Stores the first-charge counters, then adds or removes the FirstCharge red point from
    /// recharge_draw_state before raising OnFirstChargeEvent, so listeners already see the updated
    /// red point.
    /// </summary>
    protected void S2C_FirstChargeItem(Pt _info)
    {
        pt_first_recharge_d14b info = _info as pt_first_recharge_d14b;
        if (info != null)
        {
            ChargeTimes = (int)info.recharge_time;
            ChargeFirstID = (int)info.recharge_draw_id;
            chargemoneynum = (int)info.recharge_draw_money;
            FirstRewardState = (int)info.recharge_draw_state;
            if (FirstRewardState == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.FirstCharge);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.FirstCharge);
            }

            if (OnFirstChargeEvent != null)
            {
                OnFirstChargeEvent();
            }
        }
    }

    /// <summary>
    /// Turns the received rewards into preview EquipmentInfo entries and plays the reward box. It
    /// then either closes the charge reward window or raises OnFirstSuccUpdate, depending on the
    /// claimed id.
    /// </summary>
    protected void S2C_FirstReceiveSucc(Pt _info)
    {
        pt_first_extend_recharge_d151 info = _info as pt_first_extend_recharge_d151;
        if (info != null)
        {
            // The gift type is set before RandomBoxReward runs, so the box shows with the common
            // effect.
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            List<EquipmentInfo> list = new List<EquipmentInfo>();
            for (int i = 0; i < info.rewards.Count; i++)
            {
                list.Add(new EquipmentInfo((int)info.rewards[i].item_id, (int)info.rewards[i].item_num, EquipmentBelongTo.PREVIEW, (int)info.rewards[i].item_lev));
            }

            // Both the reward box and the follow-up first-charge info request happen only when the
            // current stage is a PlayGameStage.
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
            {
                stage.RandomBoxReward(list);
                GameCenter.rechargeRewardMng.C2S_RequestRecharge();
            }


            // Integer division sets the cutoff. With 6 entries the threshold is 3, so id 2 raises
            // OnFirstSuccUpdate and id 3 hides CHARGEREWARD; with 5 entries the threshold is 2.
            if (info.recharge_succeed_id >= GameCenter.rechargeRewardMng.firstChargeList.Count / 2)
            {
                GameCenter.uIMng.HideGUI(GUIType.CHARGEREWARD);
            }
            else
            {
                if (OnFirstSuccUpdate != null)
                {
                    OnFirstSuccUpdate();
                }
            }
        }
    }
    #region 玩家等级奖励 
    /// <summary>
    /// Creates levRewardInfo on the first reply after Init and updates it in place afterwards, then
    /// raises OnLevRewardInfoUpdate.
    /// </summary>
    protected void S2C_GetLevRewardInfo(Pt _info)
    {
        pt_gm_act_lv_rank_f12c info = _info as pt_gm_act_lv_rank_f12c;
        if (info != null)
        {
            if (levRewardInfo == null)
            {
                levRewardInfo = new LevRewardInfo(info);
            }
            else
            {
                levRewardInfo.Update(info);
            }

            if (OnLevRewardInfoUpdate != null)
            {
                OnLevRewardInfoUpdate();
            }
        }
    }
    public void C2S_RequestLevRewardInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.ACT_LEV_RANK_INFO });
    }
    #endregion
    #region 闯关进度奖励
    /// <summary>
    /// Type 1 updates the achievement dictionary and any other type updates the activity
    /// dictionary. Ids missing from the config-built dictionary are logged and skipped, never
    /// added. The public list is then rebuilt and the matching red point refreshed.
    /// </summary>
    protected void S2C_GetPassRewardInfo(Pt _info)
    {
        pt_barrier_rewards_info_f12d info = _info as pt_barrier_rewards_info_f12d;
        if (info != null)
        {
            barrier_rewards_des reward = null;
            if (info.type == 1)
            {
                for (int i = 0, max = info.datas.Count; i < max; i++)
                {
                    reward = info.datas[i];
                    if (passAchievementDic.ContainsKey((int)reward.id))
                    {
                        passAchievementDic[(int)reward.id].Update(reward);
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("闯关成就表里面没有id = " + reward.id + "的数据");
                    }
                }
                // The list is replaced rather than updated, and its order follows dictionary
                // enumeration rather than the packet's order.
                passAchievementList = new List<PassRewardInfo>(passAchievementDic.Values);

                RefreshPassAchievementRedPoint();
            }
            else
            {
                for (int i = 0, max = info.datas.Count; i < max; i++)
                {
                    reward = info.datas[i];
                    if (passActivityDic.ContainsKey((int)reward.id))
                    {
                        passActivityDic[(int)reward.id].Update(reward);
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("闯关活动表里面没有id = " + reward.id + "的数据");
                    }
                }
                passActivityList = new List<PassRewardInfo>(passActivityDic.Values);
						
                RefreshPassActivityRedPoint();	
            }
            // Raised for both reward types, after the list and red point have been refreshed.
            if (OnPassRewardInfoUpdate != null)
            {
                OnPassRewardInfoUpdate();
            }
        }
    }

    /// <summary>
    /// The type is sent as the action's single data value; the reply can carry either kind.
    /// </summary>
    public void C2S_RequestPassRewardInfo(int _type)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.ACT_BARRIER_INFO, data = (ulong)_type });
    }
    /// <summary>
    /// Sends type and id as two separate values; no local bag check is done for pass rewards.
    /// </summary>
    public void C2S_RequestGetPassReward(int _type, int _id)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = (int)ActionID.ACT_RECEIVE_BARRIER_REWARD, data_One = (ulong)_type, data_Two = (ulong)_id });
    }

    /// <summary>
    /// Builds one PassRewardInfo per config row; an id already present is left as it is.
    /// </summary>
    private void InitePassActivityData()
    {
        FDictionary refTable = ConfigMng.Instance.GetPassActivityRefTable();
        foreach (PassActivityRef reference in refTable.Values)
        {
            if (!passActivityDic.ContainsKey(reference.id))
            {
                passActivityDic[reference.id] = new PassRewardInfo(reference);
            }
        }
    }

    private void InitePassAchievementData()
    {
        FDictionary refTable = ConfigMng.Instance.GetPassAchievementRefTable();
        foreach (PassAchievementRef reference in refTable.Values)
        {
            if (!passAchievementDic.ContainsKey(reference.id))
            {
                passAchievementDic[reference.id] = new PassRewardInfo(reference);
            }
        }
    }

    /// <summary>
    /// Achievement selects the achievement dictionary and any other value selects the activity one.
    /// The method returns false at the first entry whose state is not Geted, and true for an empty
    /// dictionary.
    /// </summary>
    public bool IsPassRewardGetedAll(int _type)
    {
        Dictionary<int, PassRewardInfo> dic = new Dictionary<int, PassRewardInfo>();

        if (_type == (int)PassRewardType.Achievement)
        {
            dic = passAchievementDic;
        }
        else
        {
            dic = passActivityDic;
        }
        foreach (PassRewardInfo info in dic.Values)
        {
            if (info.state != (int)(PassRewardState.Geted))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The first NotGet entry adds the PassActivity red point and stops the scan; if there is none,
    /// the red point is removed.
    /// </summary>
    private void RefreshPassActivityRedPoint()
    {
        foreach (PassRewardInfo info in passActivityDic.Values)
        {
            if (info.state == (int)(PassRewardState.NotGet))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.PassActivity);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.PassActivity);
    }

    private void RefreshPassAchievementRedPoint()
    {
        foreach (PassRewardInfo info in passAchievementDic.Values)
        {
            if (info.state == (int)(PassRewardState.NotGet))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.PassAchievement);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.PassAchievement);
    }

    #endregion

    #region 战力提升冲级豪礼

    /// <summary>
    /// Wraps the packet in SingleRechargeData, creates or updates curSingleRechargeInfo, raises
    /// OnSingleChargeInfo, then re-evaluates the SingleTopup red point from the updated list.
    /// </summary>
    protected void S2C_GotSingleRecharge(Pt _info)
    {
        pt_gm_act_single_recharge_f076 info = _info as pt_gm_act_single_recharge_f076;
        if (info != null)
        {
            SingleRechargeData data = new SingleRechargeData(info);
            if (curSingleRechargeInfo == null)
            {
                curSingleRechargeInfo = new SingleRechargeInfo(data);
            }
            else
            {
                curSingleRechargeInfo.Update(data);
            }

            if (OnSingleChargeInfo != null)
            {
                OnSingleChargeInfo();
            }

            CheckSingleTopupRedPoint();
        }
    }

    /// <summary>
    /// Same create-or-update pattern for the cumulative recharge list, followed by the
    /// TotalRecharge red-point check.
    /// </summary>
    protected void S2C_GotRepeatRecharge(Pt _info)
    {
        pt_acc_recharge_info_f10d info = _info as pt_acc_recharge_info_f10d;
        if (info != null)
        {
            RepeatRechargeData data = new RepeatRechargeData(info);
            if (curRepeatRechargeInfo == null)
            {
                curRepeatRechargeInfo = new RepeatRechargeInfo(data);
            }
            else
            {
                curRepeatRechargeInfo.Update(data);
            }

            if (OnRepeatChargeInfo != null)
            {
                OnRepeatChargeInfo();
            }
            CheckTotalRechargeRedPoint();
        }
    }

    /// <summary>
    /// Same pattern for the daily cumulative recharge list; the TotalRechargeDaily red point is
    /// re-evaluated afterwards.
    /// </summary>
    protected void S2C_GotDailyRepeatRecharge(Pt _info)
    {
        pt_daily_acc_recharge_info_f120 info = _info as pt_daily_acc_recharge_info_f120;
        if (info != null)
        {
            RepeatDailyRechargeData data = new RepeatDailyRechargeData(info);
            if (curRepeatDailyRechargeInfo == null)
            {
                curRepeatDailyRechargeInfo = new RepeatDailyRechargeInfo(data);
            }
            else
            {
                curRepeatDailyRechargeInfo.Update(data);
            }

            if (OnRepeatDailyChargeInfo != null)
            {
                OnRepeatDailyChargeInfo();
            }
            CheckTotalRechargeDailyRedPoint();
        }
    }

    /// <summary>
    /// Same pattern for the cumulative purchase list, followed by the RepeatBuy red-point check.
    /// </summary>
    protected void S2C_GotRepeatBuy(Pt _info)
    {
        pt_acc_cost_f111 info = _info as pt_acc_cost_f111;
        if (info != null)
        {
            RepeatBuyData data = new RepeatBuyData(info);
            if (curRepeatBuyInfo == null)
            {
                curRepeatBuyInfo = new RepeatBuyInfo(data);
            }
            else
            {
                curRepeatBuyInfo.Update(data);
            }

            if (OnBuyChargeInfo != null)
            {
                OnBuyChargeInfo();
            }
            CheckRepeatBuyRedPoint();
        }
    }

    /// <summary>
    /// Same pattern for the daily purchase list, followed by the RepeatDailyBuy red-point check.
    /// </summary>
    protected void S2C_GotRepeatDailyBuy(Pt _info)
    {
        pt_daily_acc_cost_f121 info = _info as pt_daily_acc_cost_f121;
        if (info != null)
        {
            RepeatBuyDailyData data = new RepeatBuyDailyData(info);
            if (curRepeatBuyDailyInfo == null)
            {
                curRepeatBuyDailyInfo = new RepeatBuyDailyInfo(data);
            }
            else
            {
                curRepeatBuyDailyInfo.Update(data);
            }

            if (OnBuyChargeDailyInfo != null)
            {
                OnBuyChargeDailyInfo();
            }
            CheckRepeatBuyDailyRedPoint();

        }
    }

    /// <summary>
    /// Updates the double-recharge info and then derives the type field. OnDoubleRechargeInfo is
    /// raised before type is recomputed, so listeners still read the previous type.
    /// </summary>
    protected void S2C_GotDoubleRecharge(Pt _info)
    {
        pt_gm_act_double_f112 info = _info as pt_gm_act_double_f112;

        if (info != null)
        {
            DoubleRechargeData data = new DoubleRechargeData(info);
            if (curDoubleRechargeInfo == null)
            {
                curDoubleRechargeInfo = new DoubleRechargeInfo(data);
            }
            else
            {
                curDoubleRechargeInfo.Update(data);
            }

            if (OnDoubleRechargeInfo != null)
            {
                OnDoubleRechargeInfo();
            }

            // A startTime of 0 resets the type to NONE. Otherwise the last entry with double_times
            // > 0 and a type of 1, 2 or 3 decides the result; for example, [type 1 x2, type 3 x1]
            // gives DUNGEON_FRIEND. If no entry matches, type keeps its earlier value.
            if (info.startTime != 0)
            {
                for (int i = 0; i < curDoubleRechargeInfo.DoubleRechargeList.Count; i++)
                {
                    if (curDoubleRechargeInfo.DoubleRechargeList[i].double_times > 0)
                    {
                        if (curDoubleRechargeInfo.DoubleRechargeList[i].type == 1)
                        {
                            type = DoubleRechargeType.ARENE;
                        }
                        else if (curDoubleRechargeInfo.DoubleRechargeList[i].type == 2)
                        {
                            type = DoubleRechargeType.MAINDUNGEON;
                        }
                        else if (curDoubleRechargeInfo.DoubleRechargeList[i].type == 3)
                        {
                            type = DoubleRechargeType.DUNGEON_FRIEND;
                        }
                    }
                }
            }
            else
            {
                type = DoubleRechargeType.NONE;
            }
        }
    }

    /// <summary>
    /// Create-or-update for the triple recharge info, then OnRestThreeRechargeInfo; no red point is
    /// involved.
    /// </summary>
    protected void S2C_GotThreeRecharge(Pt _info)
    {
        pt_gm_act_reset_recharge_f017 info = _info as pt_gm_act_reset_recharge_f017;

        if (info != null)
        {
            RestThreeRechargeData data = new RestThreeRechargeData(info);
            if (curRestThreeRechargeInfo == null)
            {
                curRestThreeRechargeInfo = new RestThreeRechargeInfo(data);
            }
            else
            {
                curRestThreeRechargeInfo.Update(data);
            }

            if (OnRestThreeRechargeInfo != null)
            {
                OnRestThreeRechargeInfo();
            }
        }
    }

    /// <summary>
    /// Create-or-update through the CurRestDoubleRechargeInfo property, which returns the same
    /// field; no red point is involved.
    /// </summary>
    protected void S2C_GotRestDoubleRecharge(Pt _info)
    {
        pt_gm_act_limit_double_recharge_f046 info = _info as pt_gm_act_limit_double_recharge_f046;

        if (info != null)
        {
            RestDoubleRechargeData data = new RestDoubleRechargeData(info);
            if (curRestDoubleRechargeInfo == null)
            {
                curRestDoubleRechargeInfo = new RestDoubleRechargeInfo(data);
            }
            else
            {
                CurRestDoubleRechargeInfo.Update(data);
            }

            if (OnRestDoubleRechargeInfo != null)
            {
                OnRestDoubleRechargeInfo();
            }
        }
    }

    /// <summary>
    /// After the create-or-update, CheckSystemDiscountRedPoint recomputes the isBag, isStore and
    /// isHero flags from the discount list; it sits outside the null-check block.
    /// </summary>
    protected void S2C_SystemDiscount(Pt _info)
    {
        pt_gm_act_discount_f113 info = _info as pt_gm_act_discount_f113;
        if (info != null)
        {
            SystemDiscountData data = new SystemDiscountData(info);
            if (curSystemDiscountInfo == null)
            {
                curSystemDiscountInfo = new SystemDiscountInfo(data);
            }
            else
            {
                curSystemDiscountInfo.Update(data);
            }

            if (OnSystemDiscountInfo != null)
            {
                OnSystemDiscountInfo();
            }
        }
        CheckSystemDiscountRedPoint();
    }

    /// <summary>
    /// Create-or-update for the weekly offer info, then the WeeklyBenefits red point is
    /// re-evaluated.
    /// </summary>
    protected void S2C_WeeklyBenefits(Pt _info)
    {
        pt_gm_act_week_task_f114 info = _info as pt_gm_act_week_task_f114;
        if (info != null)
        {
            WeeklyBenefitsData data = new WeeklyBenefitsData(info);
            if (curWeeklyBenefitsInfo == null)
            {
                curWeeklyBenefitsInfo = new WeeklyBenefitsInfo(data);
            }
            else
            {
                curWeeklyBenefitsInfo.Update(data);
            }

            if (OnWeeklyBenefitsInfo != null)
            {
                OnWeeklyBenefitsInfo();
            }
            CheckWeeklyBenefitsRedPoint();
        }
    }

    /// <summary>
    /// Create-or-update for the item exchange offers; the PropsFor red point depends on owned
    /// amounts, so it is also re-checked on backpack and currency changes.
    /// </summary>
    protected void S2C_PropsFor(Pt _info)
    {
        pt_gm_act_exchange_f115 info = _info as pt_gm_act_exchange_f115;

        if (info != null)
        {
            PropsForData data = new PropsForData(info);
            if (curPropsForInfo == null)
            {
                curPropsForInfo = new PropsForInfo(data);
            }
            else
            {
                curPropsForInfo.Update(data);
            }

            if (OnPropsForInfo != null)
            {
                OnPropsForInfo();
            }
            CheckPropsForRedPoint();
        }
    }

    /// <summary>
    /// Create-or-update for the timed sale list, then the TimeKill red point is re-evaluated.
    /// </summary>
    protected void S2C_LimitedTimeKill(Pt _info)
    {
        pt_gm_act_sale_f116 info = _info as pt_gm_act_sale_f116;

        if (info != null)
        {
            LimitedTimeKillData data = new LimitedTimeKillData(info);
            if (curLimitedTimeKillInfo == null)
            {
                curLimitedTimeKillInfo = new LimitedTimeKillInfo(data);
            }
            else
            {
                curLimitedTimeKillInfo.Update(data);
            }

            if (OnLimitedTimeKillInfo != null)
            {
                OnLimitedTimeKillInfo();
            }
            CheckLimitedTimeKillPoint();
        }
    }

    /// <summary>
    /// Create-or-update for the special drop info; only the callback is raised.
    /// </summary>
    protected void S2C_SpecialDrop(Pt _info)
    {
        pt_gm_act_drop_f117 info = _info as pt_gm_act_drop_f117;
        if (info != null)
        {
            SpecialDropData data = new SpecialDropData(info);
            if (curSpecialDropInfo == null)
            {
                curSpecialDropInfo = new SpecialDropInfo(data);
            }
            else
            {
                curSpecialDropInfo.Update(data);
            }

            if (OnSpecialDropInfo != null)
            {
                OnSpecialDropInfo();
            }
        }
    }

    /// <summary>
    /// Create-or-update for the gift recharge info; the callback is raised and no red point is
    /// checked.
    /// </summary>
    protected void S2C_GotGiftRecharge(Pt _info)
    {
        pt_gift_recharge_info_d304 info = _info as pt_gift_recharge_info_d304;

        if (info != null)
        {
            GiftRechargeData data = new GiftRechargeData(info);
            if (curGiftRechargeInfo == null)
            {
                curGiftRechargeInfo = new GiftRechargeInfo(data);
            }
            else
            {
                curGiftRechargeInfo.Update(data);
            }

            if (OnGiftChargeInfo != null)
            {
                OnGiftChargeInfo();
            }
        }
    }

    /// <summary>
    /// Clears receiveSingleList even if the cast fails. Each item becomes a preview EquipmentInfo,
    /// with item_lev passed as the last constructor argument, and the box plays only inside a
    /// PlayGameStage.
    /// </summary>
    protected void S2C_ReceiveSingleRecharge(Pt _info)
    {
        pt_picked_single_recharge_d307 info = _info as pt_picked_single_recharge_d307;
        receiveSingleList.Clear();
        if (info != null)
        {
            for (int i = 0; i < info.items.Count; i++)
            {
                int id = (int)info.items[i].item_id;
                int num = (int)info.items[i].item_num;
                int lost = (int)info.items[i].item_lev;

                EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                if (receiveInfo != null)
                {
                    this.receiveSingleList.Add(receiveInfo);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
            {
                stage.RandomBoxReward(receiveSingleList);
            }

            // Re-evaluated against curSingleRechargeInfo as it stands; its counts change only when
            // the next single-recharge info reply arrives.
            CheckSingleTopupRedPoint();
        }
    }

    /// <summary>
    /// Every reply first clears each display list this handler fills, so after any reply the lists
    /// of the other types are empty. Type 1 opens GETREWARD, type 2 publishes dungeon drops, and
    /// types 100 to 105 fill their own lists; any other type only sets gifttype.
    /// </summary>
    protected void S2C_ReceiveRepeatRecharge(Pt _info)
    {
        pt_show_fetched_reward_f10e info = _info as pt_show_fetched_reward_f10e;
        receiveRepeatList.Clear();
        receiveBuyList.Clear();
        weeklyBenefitsList.Clear();
        propsForList.Clear();
        timeKillList.Clear();
        homeRewardGiftList.Clear();
        receiveRewardList.Clear();
        namelist.Clear();
        if (info != null)
        {
            for (int j = 0; j < info.show_type.Count; j++)
            {
                namelist.Add(info.show_type[j]);
            }

            //提升激活
            if (info.type == 1)
            {
                for (int i = 0; i < info.rewards.Count; i++)
                {
                    int id = (int)info.rewards[i].item_id;
                    int num = (int)info.rewards[i].item_num;
                    int lost = (int)info.rewards[i].item_lev;

                    EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                    if (receiveInfo != null)
                    {
                        this.receiveRewardList.Add(receiveInfo);
                    }
                }
                GameCenter.uIMng.GenGUI(GUIType.GETREWARD, true);
            }
            //副本掉落展示
            else if (info.type == 2)
            {
                // Clear empties the list object held so far, which can be an earlier packet's
                // rewards list; then the field is pointed at the new packet's list.
                dungeonRewardList.Clear();
                dungeonRewardList = info.rewards;

                if (OnDungeonDropRewardUpdate != null)
                {
                    OnDungeonDropRewardUpdate();
                }

            }
            else
            {
                // stage may be null outside play; each branch below only calls RandomBoxReward
                // when it is not.
                PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                //大版本礼包
                if (info.type == 100)
                {
                    for (int i = 0; i < info.rewards.Count; i++)
                    {
                        int id = (int)info.rewards[i].item_id;
                        int num = (int)info.rewards[i].item_num;
                        int lost = (int)info.rewards[i].item_lev;

                        EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                        if (receiveInfo != null)
                        {
                            this.receiveRepeatList.Add(receiveInfo);
                        }
                    }

                    if (stage != null)
                    {
                        stage.RandomBoxReward(receiveRepeatList);
                    }

                    // Each of types 100 to 104 re-checks the red point of the activity whose
                    // reward was just shown.
                    CheckTotalRechargeRedPoint();
                }
                else if (info.type == 101)
                {
                    //限时抢购
                    for (int i = 0; i < info.rewards.Count; i++)
                    {
                        int id = (int)info.rewards[i].item_id;
                        int num = (int)info.rewards[i].item_num;
                        int lost = (int)info.rewards[i].item_lev;

                        EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                        if (receiveInfo != null)
                        {
                            this.receiveBuyList.Add(receiveInfo);
                        }
                    }

                    if (stage != null)
                    {
                        stage.RandomBoxReward(receiveBuyList);
                    }
                    CheckRepeatBuyRedPoint();
                }
                else if (info.type == 102)
                {
                    //超值每周
                    for (int i = 0; i < info.rewards.Count; i++)
                    {
                        int id = (int)info.rewards[i].item_id;
                        int num = (int)info.rewards[i].item_num;
                        int lost = (int)info.rewards[i].item_lev;

                        EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                        if (receiveInfo != null)
                        {
                            this.weeklyBenefitsList.Add(receiveInfo);
                        }
                    }

                    if (stage != null)
                    {
                        stage.RandomBoxReward(weeklyBenefitsList);
                    }
                    CheckWeeklyBenefitsRedPoint();


                }
                else if (info.type == 103)
                {
                    //白给道具
                    for (int i = 0; i < info.rewards.Count; i++)
                    {
                        int id = (int)info.rewards[i].item_id;
                        int num = (int)info.rewards[i].item_num;
                        int lost = (int)info.rewards[i].item_lev;

                        EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                        if (receiveInfo != null)
                        {
                            this.propsForList.Add(receiveInfo);
                        }
                    }

                    if (stage != null)
                    {
                        stage.RandomBoxReward(propsForList);
                    }

                    CheckPropsForRedPoint();
                }
                else if (info.type == 104)
                {
                    //限时秒杀
                    for (int i = 0; i < info.rewards.Count; i++)
                    {
                        int id = (int)info.rewards[i].item_id;
                        int num = (int)info.rewards[i].item_num;
                        int lost = (int)info.rewards[i].item_lev;

                        EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                        if (receiveInfo != null)
                        {
                            this.timeKillList.Add(receiveInfo);
                        }
                    }

                    if (stage != null)
                    {
                        stage.RandomBoxReward(timeKillList);
                    }

                    CheckLimitedTimeKillPoint();
                }
                else if (info.type == 105)
                {
                    //首页一键领取
                    for (int i = 0; i < info.rewards.Count; i++)
                    {
                        int id = (int)info.rewards[i].item_id;
                        int num = (int)info.rewards[i].item_num;
                        int lost = (int)info.rewards[i].item_lev;

                        EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                        if (receiveInfo != null)
                        {
                            this.homeRewardGiftList.Add(receiveInfo);
                        }
                    }

                    if (OnHomeRewardEvent != null)
                    {
                        OnHomeRewardEvent(homeRewardGiftList);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears receiveGiftList, fills it with preview items from the packet and plays the reward box
    /// inside a PlayGameStage; no red point is touched.
    /// </summary>
    protected void S2C_ReceiveGiftRecharge(Pt _info)
    {
        pt_picked_gift_recharge_d309 info = _info as pt_picked_gift_recharge_d309;
        receiveGiftList.Clear();
        if (info != null)
        {
            for (int i = 0; i < info.items.Count; i++)
            {
                int id = (int)info.items[i].item_id;
                int num = (int)info.items[i].item_num;
                int lost = (int)info.items[i].item_lev;

                EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                if (receiveInfo != null)
                {
                    this.receiveGiftList.Add(receiveInfo);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
            {
                stage.RandomBoxReward(receiveGiftList);
            }
        }
    }

    /// <summary>
    /// Create-or-update for exchange offers, then OnExchangeInfo is raised.
    /// </summary>
    protected void S2C_GotExchangeInfo(Pt _info)
    {
        pt_exchange_info_d30a info = _info as pt_exchange_info_d30a;

        if (info != null)
        {
            ExchangeData data = new ExchangeData(info);
            if (curExchangeInfo == null)
            {
                curExchangeInfo = new ExchangeInfo(data);
            }
            else
            {
                curExchangeInfo.Update(data);
            }

            if (OnExchangeInfo != null)
            {
                OnExchangeInfo();
            }
        }
    }

    /// <summary>
    /// Same flow as the gift receive handler, using receiveExchangeList.
    /// </summary>
    protected void S2C_ReceiveExchange(Pt _info)
    {
        pt_picked_exchange_d30b info = _info as pt_picked_exchange_d30b;
        receiveExchangeList.Clear();
        if (info != null)
        {
            for (int i = 0; i < info.items.Count; i++)
            {
                int id = (int)info.items[i].item_id;
                int num = (int)info.items[i].item_num;
                int lost = (int)info.items[i].item_lev;

                EquipmentInfo receiveInfo = new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, lost);
                if (receiveInfo != null)
                {
                    this.receiveExchangeList.Add(receiveInfo);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
            {
                stage.RandomBoxReward(receiveExchangeList);
            }
        }
    }

    /// <summary>
    /// After the create-or-update, festivalRedPoint is rebuilt before OnFestivalLoginInfo runs, so
    /// listeners read the new list; the FestivalEnter flag is updated last.
    /// </summary>
    protected void S2C_GotFestivalLoginInfo(Pt _info)
    {
        pt_gm_act_acc_login_f077 info = _info as pt_gm_act_acc_login_f077;

        if (info != null)
        {
            FestivalData data = new FestivalData(info);
            if (curFestivalInfo == null)
            {
                curFestivalInfo = new FestivalInfo(data);
            }
            else
            {
                curFestivalInfo.Update(data);
            }
            UpdateGMchargeRedPoint();
            if (OnFestivalLoginInfo != null)
            {
                OnFestivalLoginInfo();
            }
            CheckFestivalRedPoint();
        }
    }

    /// <summary>
    /// No null check is made on the cast. An end_time of 0 empties continueRechargeDic before
    /// UpdateOpenActivity is raised.
    /// </summary>
    protected void S2C_GetOpenActivity(Pt _info)
    {
        pt_gm_continu_recharge_close_d25d info = _info as pt_gm_continu_recharge_close_d25d;
        openTime = (int)info.start_time;
        endTime = (int)info.end_time;
        if (endTime == 0)
        {
            continueRechargeDic.Clear();
        }
        if (UpdateOpenActivity != null)
        {

            UpdateOpenActivity();
        }
    }

    /// <summary>
    /// Merges the packet into continueRechargeDic by diamond value: new keys are added and existing
    /// ones replaced. Keys missing from the packet are kept until the title reply clears the
    /// dictionary.
    /// </summary>
    protected void S2C_GetContinueRecharge(Pt _info)
    {
        pt_gm_continu_recharge_d25c info = _info as pt_gm_continu_recharge_d25c;

        if (info != null)
        {
            for (int i = 0; i < info.data.Count; i++)
            {
                GMContinueRechargeData data = new GMContinueRechargeData(info.data[i]);
                if (!continueRechargeDic.ContainsKey(data.diamond))
                {
                    continueRechargeDic.Add(data.diamond, data);
                }
                else
                {
                    continueRechargeDic[data.diamond] = data;
                }
            }

            if (updateContinueRecharge != null)
            {
                updateContinueRecharge();
            }
        }
    }

    #endregion
    #endregion

    #region Send_成长基金
    /// <summary>
    /// 请求充值
    /// </summary>
    public void C2S_RequestRecharge()
    {
        // Also sent by S2C_FirstReceiveSucc after a reward is claimed, to refresh the first-charge
        // state.
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_FIRST_RECHARGE_INFO });
    }
    /// <summary>
    /// 首冲再领取
    /// </summary>
    public void C2S_RequestFirstAgain(FirstChargeInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        if (!GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList))
        {
            return;
        }

        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_FIRST_RECHARGE_AGAIN, data = (ulong)_info.ID });
    }
    /// <summary>
    /// 玩家数据变化
    /// </summary>
    public void AskPlayerLevelRewardData(ActorBaseTag tag, int value, bool _fromAbility)
    {
        if (tag == ActorBaseTag.Level)
        {
            C2S_RequestSingleRecharge();
            C2S_RequestRepeatRecharge();
            C2S_RequestRepeatBuy();
            C2S_DoubleRecharge();
            C2S_SystemDiscount();
            C2S_WeeklyBenefits();
            C2S_PropsFor();
            C2S_LimitedTimeKill();
            C2S_SpecialDrop();
            C2S_RequestGiftRecharge();
            C2S_RequestRepeatRechargeDaily();
            C2S_RequestRepeatDailyBuy();
        }
        else if (tag == ActorBaseTag.Diamond || tag == ActorBaseTag.Coin)
        {
            CheckLimitedTimeKillPoint();
            CheckPropsForRedPoint();
        }
    }
    /// <summary>
    /// 领取仙神功勋
    /// </summary>
    public void C2S_AskGetGrowReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_GROW_REWARD });
    }

    /// <summary>
    /// 刷新成长基金红点
    /// </summary>
    public void C2S_AskRefreshGrowReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_REFRESH_GROW_REWARD });
    }
    /// <summary>
    /// 买仙神功勋
    /// </summary>
    public void C2S_AskBuyGrowReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_BUY_GROW_FUND });
    }
    /// <summary>
    /// 请求成长基金数据
    /// </summary>
    public void C2S_AskGrowRewardInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GROW_FUND_INFO });
    }

    #region 战力提升冲级豪礼

    /// <summary>
    /// Each request below carries only an action id, and local state changes only when a registered
    /// reply handler receives the data.
    /// </summary>
    public void C2S_RequestSingleRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_SINGLE_RECHARGE });
    }

    public void C2S_RequestRepeatRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_REPEAT_RECHARGE });
    }

    public void C2S_RequestRepeatRechargeDaily()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_DAILY_REPEAT_RECHARGE });
    }

    public void C2S_RequestRepeatBuy()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_REPEAT_BUY });
    }

    public void C2S_RequestRepeatDailyBuy()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_DAILY_REPEAT_BUY });
    }

    public void C2S_DoubleRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_DOUBLE_RECHARGE });
    }

    public void C2S_ThreeRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_THREE_RECHARGE });
    }

    public void C2S_RestDoubleRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_REST_DOUBLE_RECHARGE });
    }

    public void C2S_SystemDiscount()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_SYSTEM_DISCOUNT });
    }

    public void C2S_WeeklyBenefits()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_WEEKLY_BENEFITS });
    }

    public void C2S_PropsFor()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_PROPSFOR });

    }

    public void C2S_LimitedTimeKill()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_LIMITEDTIMEKILL });
    }

    public void C2S_SpecialDrop()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_SPECIALDROP });
    }

    public void C2S_RequestGiftRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GET_GIFT_RECHARGE });
    }

    /// <summary>
    /// Returns without sending when the bag cannot hold the given list.
    /// </summary>
    public void C2S_RequestReceiveSingleReward(int _id, List<EquipmentInfo> list)
    {
        if (!GameCenter.inventoryMng.JugeBagIsEnough(list))
        {
            return;
        }
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_RECEIVE_SINGLE_REWARD, data = (ulong)_id });
    }

    /// <summary>
    /// Only the id is sent; no bag check is done for this claim or for the other listCount variants
    /// below.
    /// </summary>
    public void C2S_RequestReceiveRepeatReward(int _id, int listCount)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_RECEIVE_REPEAT_REWARD, data = (ulong)_id });
    }

    public void C2S_RequestReceiveRepeatDailyReward(int _id, int listCount)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_RECEIVE_DAILY_REPEAT_REWARD, data = (ulong)_id });
    }


    public void C2S_RequestBuyRepeatReward(int _id, int listCount)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_BUY_REPEAT_REWARD, data = (ulong)_id });
    }

    public void C2S_RequestBuyRepeatDailyReward(int _id, int listCount)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_BUY_DAILY_REPEAT_REWARD, data = (ulong)_id });
    }

    public void C2S_WeeklyBenefitsRepeatReward(int _id, int listCount)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_WEEKLY_BENEFITS_REWARD, data = (ulong)_id });
    }

    public void C2S_PropsForRepeatReward(int _id, int listCount)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_PROPSFOR_REWARD, data = (ulong)_id });
    }

    public void C2S_LimitedTimeKillReward(int _id, int listCount)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_LIMITEDTIMEKILL_REWARD, data = (ulong)_id });
    }

    /// <summary>
    /// Checks bag space for the given list, then sends type and id as two values.
    /// </summary>
    public void C2S_RequestReceiveGiftReward(int _type, int _id, List<EquipmentInfo> list)
    {
        if (!GameCenter.inventoryMng.JugeBagIsEnough(list))
        {
            return;
        }
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = (int)ActionID.PT_RECEIVE_GIFT_REWARD, data_One = (ulong)_type, data_Two = (ulong)_id });
    }
    /// <summary>
    /// 请求兑换信息
    /// </summary>
    public void C2S_RequestExchangeData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GM_ACT_EXCHANGE });
    }
    /// <summary>
    /// 请求兑换礼包
    /// </summary>
    public void C2S_RequestReceiveExchangeReward(int _id, List<item_list> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            ulong num = 0;
            EquipmentRef eqiupmentRef = ConfigMng.Instance.GetEquipmentRef((int)list[i].item_id);
            if (eqiupmentRef != null)
            {
                if (eqiupmentRef.serverResId != 0)
                {
                    num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)eqiupmentRef.serverResId);
                }
                else
                {
                    num = (ulong)GameCenter.inventoryMng.GetNumberByType((int)list[i].item_id);
                }
            }
            // Example: 100 of item 5 are needed with 60 diamonds and 30 bound diamonds; the total
            // of 90 is below 100, so the message is shown and the request is not sent.
            if (list[i].item_id == 5)
            {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount;
            }

            if (num < list[i].item_num)
            {
                GameCenter.messageMng.AddClientMsg(433);
                return;
            }
        }
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_GM_ACT_EXCHANGE_RECEIVE, data = (ulong)_id });
    }

    /// <summary>
    /// 请求节日登录信息
    /// </summary>
    public void C2S_RequestFestivalData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GM_ACT_ACC_LOGIN });
    }
    /// <summary>
    /// 请求节日登录礼包
    /// </summary>
    public void C2S_RequestReceiveFestivalReward(int _id, List<EquipmentInfo> list)
    {
        if (!GameCenter.inventoryMng.JugeBagIsEnough(list))
        {
            return;
        }
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_GM_ACT_ACC_LOGIN_RECEIVE, data = (ulong)_id });
    }
    public void C2S_RequestOpenActivity()
    {

        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GM_CONTINUE_RECHARGE_TITLE });
    }
    /// <summary>
    /// The reply is merged into continueRechargeDic by S2C_GetContinueRecharge.
    /// </summary>
    public void C2S_AskContinueRechargeInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)ActionID.PT_GM_CONTINUE_RECHARGE });
    }
    /// <summary>
    /// 请求连续充值领取
    /// </summary>
    public void C2S_RequestContinueRechargeReward(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)ActionID.PT_GM_CONTINUE_RECHARGE_REWARD, data = (ulong)_id });
    }

    #endregion

    #endregion



    /// <summary>
    /// 获取首个可领取奖励的位置
    /// </summary>
    public int UpdateFirstRewardCanGet(ChargeRewardType _type)
    {
        int len = 0;
        if (_type == ChargeRewardType.ChargeLoginReward && loginRedSort != 0)
        {
            for (int i = 0; i < chargeLoginRedList.Count; i++)
            {
                // Example: reach 3 and reward 2 with entries for days 1 to 5 holding IDs 1 to 5
                // gives index 2, because day 3 with ID 3 is reached and its ID is greater than 2.
                if (chargeLoginRedList[i].Day <= loginRedReach && chargeLoginRedList[i].ID > loginRedReward || chargeLoginRedList[i].Day > loginRedReach)
                {
                    return len;
                }
                len++;
            }
        }

        if (_type == ChargeRewardType.ContinueReward && continueSort != 0)
        {
            // The scan starts at index 1 and ends before the last entry, so a result of 0 points
            // at rechargeDayList[1], not at index 0.
            for (int i = 1; i < rechargeDayList.Count - 1; i++)
            {
                if (rechargeDayList[i].Days <= continueReach && rechargeDayList[i].ID > continueReward || rechargeDayList[i].Days > continueReach)
                {
                    return len;
                }
                len++;
            }
        }

        return len;
    }

    #region 充值奖励红点
    /// <summary>
    /// These lists hold IDs, or a single marker 1 for week and month, for the UI to read; the
    /// properties return the live list.
    /// </summary>
    protected List<int> weekRedPoint = new List<int>();
    public List<int> WeekRedPoint
    {
        get { return weekRedPoint; }
    }

    protected List<int> monthRedPoint = new List<int>();
    public List<int> MonthRedPoint
    {
        get { return monthRedPoint; }
    }

    protected List<int> loginRedPoint = new List<int>();
    public List<int> LoginRedPoint
    {
        get { return loginRedPoint; }
    }

    protected List<int> growRedPoint = new List<int>();
    public List<int> GrowRedPoint
    {
        get { return growRedPoint; }
    }

    protected List<int> continueRedPoint = new List<int>();
    public List<int> ContinueRedPoint
    {
        get { return continueRedPoint; }
    }

    protected List<int> dayRedPoint = new List<int>();
    public List<int> DayRedPoint
    {
        get { return dayRedPoint; }
    }

    /// <summary>
    /// 充值奖励红点更新
    /// </summary>
    protected void UpdateChargeRedPoint(ChargeRewardType _type, int _reward)
    {
        switch (_type)
        {
            case ChargeRewardType.Week:
                weekRedPoint.Clear();
                if (_reward == 0)
                {
                    weekRedPoint.Add(1);
                }
                break;

            case ChargeRewardType.Month:
                monthRedPoint.Clear();
                if (_reward == 0)
                {
                    monthRedPoint.Add(1);
                }
                break;
            case ChargeRewardType.ChargeLoginReward:
                loginRedPoint.Clear();
                if (loginRedSort != 0)
                {
                    for (int i = 0; i < chargeLoginRedList.Count; i++)
                    {
                        // Adds every reached entry with an ID above _reward. Example: reach 3 and
                        // _reward 1 with days 1 to 3 holding IDs 1 to 3 yields [2, 3].
                        if (chargeLoginRedList[i].Day <= loginRedReach && chargeLoginRedList[i].ID > _reward && !loginRedPoint.Contains(chargeLoginRedList[i].ID))
                        {
                            loginRedPoint.Add((int)chargeLoginRedList[i].ID);
                        }
                    }
                }

                break;

            case ChargeRewardType.ContinueReward:
                continueRedPoint.Clear();
                if (continueSort != 0)
                {
                    for (int i = 1; i < rechargeDayList.Count - 1; i++)
                    {
                        if (rechargeDayList[i].Days <= continueReach && rechargeDayList[i].ID > _reward && !continueRedPoint.Contains(rechargeDayList[i].ID))
                        {
                            continueRedPoint.Add((int)rechargeDayList[i].ID);
                        }
                    }
                }

                break;

            case ChargeRewardType.DaysCharge:
                dayRedPoint.Clear();
                // Example: daysSort 1, daysReach 300 and _reward 0 adds the ID of entry 0; a
                // daysReach of 299 or a nonzero _reward leaves the list empty.
                if (daysSort != 0 && 300 <= daysReach && _reward == 0 && !dayRedPoint.Contains(rechargeDayList[0].ID))
                {
                    dayRedPoint.Add((int)rechargeDayList[0].ID);
                }
                break;
            default:
                break;
        }

        if (ChargeRewardRedPiontEvent != null)
        {
            ChargeRewardRedPiontEvent();
        }
    }



    #endregion 充值奖励红点

    #region 战力提升冲级豪礼红点
    protected List<int> singleRedPoint = new List<int>();
    public List<int> SingleRedPoint
    {
        get { return singleRedPoint; }
    }

    protected List<int> repeatRedPoint = new List<int>();
    public List<int> RepeatRedPoint
    {
        get { return repeatRedPoint; }
    }

    protected List<int> dayChargeRedPoint = new List<int>();
    public List<int> DayChargeRedPoint
    {
        get { return dayChargeRedPoint; }
    }

    protected List<int> daySpendRedPoint = new List<int>();
    public List<int> DaySpendRedPoint
    {
        get { return daySpendRedPoint; }
    }

    protected List<int> allChargeRedPoint = new List<int>();
    public List<int> AllChargeRedPoint
    {
        get { return allChargeRedPoint; }
    }

    protected List<int> allSpendRedPoint = new List<int>();
    public List<int> AllSpendRedPoint
    {
        get { return allSpendRedPoint; }
    }

    protected List<int> festivalRedPoint = new List<int>();
    public List<int> FestivalRedPoint
    {
        get { return festivalRedPoint; }
    }

    /// <summary>
    /// 节日充值红点
    /// </summary>
    private void CheckFestivalRedPoint()
    {
        for (int i = 0; i < curFestivalInfo.FestivalList.Count; i++)
        {
            if ((long)curFestivalInfo.FestivalList[i].days <= CurFestivalInfo.LoginDays && curFestivalInfo.FestivalList[i].fetched == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.FestivalEnter);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.FestivalEnter);
    }

    /// <summary>
    /// 累计购买红点
    /// </summary>
    private void CheckRepeatBuyRedPoint()
    {
        for (int i = 0; i < curRepeatBuyInfo.RepeatBuyList.Count; i++)
        {
            if (curRepeatBuyInfo.RepeatBuyList[i].state == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.RepeatBuy);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.RepeatBuy);
    }

    /// <summary>
    ///每日购买红点
    /// </summary>
    private void CheckRepeatBuyDailyRedPoint()
    {
        for (int i = 0; i < curRepeatBuyDailyInfo.RepeatBuyDailyList.Count; i++)
        {
            if (curRepeatBuyDailyInfo.RepeatBuyDailyList[i].state == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.RepeatDailyBuy);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.RepeatDailyBuy);
    }

    /// <summary>
    /// 单笔充值红点
    /// </summary>
    private void CheckSingleTopupRedPoint()
    {
        for (int i = 0; i < curSingleRechargeInfo.SingleRechargeList.Count; i++)
        {
            if (curSingleRechargeInfo.SingleRechargeList[i].charge_times != 0 && curSingleRechargeInfo.SingleRechargeList[i].charge_times > curSingleRechargeInfo.SingleRechargeList[i].pick_times
                && curSingleRechargeInfo.SingleRechargeList[i].pick_times < curSingleRechargeInfo.SingleRechargeList[i].max_times)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.SingleTopup);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.SingleTopup);
    }

    /// <summary>
    ///  累计充值红点
    /// </summary>
    private void CheckTotalRechargeRedPoint()
    {
        for (int i = 0; i < curRepeatRechargeInfo.RepeatRechargeList.Count; i++)
        {
            if (curRepeatRechargeInfo.RepeatRechargeList[i].state == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.TotalRecharge);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TotalRecharge);
    }

    /// <summary>
    ///  天天累计充值红点
    /// </summary>
    private void CheckTotalRechargeDailyRedPoint()
    {
        for (int i = 0; i < curRepeatDailyRechargeInfo.RepeatRechargeDailyList.Count; i++)
        {
            if (curRepeatDailyRechargeInfo.RepeatRechargeDailyList[i].state == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.TotalRechargeDaily);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TotalRechargeDaily);
    }

    /// <summary>
    /// 超值每周红点
    /// </summary>
    private void CheckWeeklyBenefitsRedPoint()
    {
        for (int i = 0; i < curWeeklyBenefitsInfo.WeeklyBenefitsList.Count; i++)
        {
            if (curWeeklyBenefitsInfo.WeeklyBenefitsList[i].state == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.WeeklyBenefits);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.WeeklyBenefits);
    }

    /// <summary>
    /// 道具兑换红点
    /// </summary>
    private void CheckPropsForRedPoint()
    {
        if (curPropsForInfo != null)
        {
            for (int i = 0; i < curPropsForInfo.PropsForList.Count; i++)
            {
                bool isCanExchanges = true;
                for (int j = 0; j < curPropsForInfo.PropsForList[i].src_items.Count; j++)
                {
                    EquipmentInfo equ = new EquipmentInfo((int)curPropsForInfo.PropsForList[i].src_items[j].item_id, EquipmentBelongTo.PREVIEW, 0);
                    // Example: 10 items needed, a resource amount of 4 and an inventory count of 7
                    // give a total of 11, which covers the cost; with an inventory count of 5 the
                    // total is 9 and the offer is skipped.
                    if ((ulong)((long)GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)equ.ServerResID) + GameCenter.inventoryMng.GetNumberByType((int)curPropsForInfo.PropsForList[i].src_items[j].item_id)) < curPropsForInfo.PropsForList[i].src_items[j].item_num)
                    {
                        isCanExchanges = false;
                        break;
                    }
                }
                if (curPropsForInfo.PropsForList[i].state == 0 && isCanExchanges)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.PropsFor);
                    return;
                }
            }
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.PropsFor);
        }
    }

    /// <summary>
    /// 限时秒杀红点
    /// </summary>
    private void CheckLimitedTimeKillPoint()
    {
        // Only entries with sort 2 and state 0 add TimeKill; a null info object leaves the red
        // point unchanged.
        if (curLimitedTimeKillInfo != null)
        {
            for (int i = 0; i < curLimitedTimeKillInfo.LimitedTimeKillList.Count; i++)
            {
                if (curLimitedTimeKillInfo.LimitedTimeKillList[i].sort == 2 && curLimitedTimeKillInfo.LimitedTimeKillList[i].state == 0)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.TimeKill);
                    return;
                }
            }
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TimeKill);
        }
    }

    /// <summary>
    /// Set by CheckSystemDiscountRedPoint from the discount entry types; these flags are read by
    /// the UI and not by the global red-point system.
    /// </summary>
    protected bool isBag = false;
    public bool IsBag
    {
        get { return isBag; }
    }
    protected bool isStore = false;
    public bool IsStore
    {
        get { return isStore; }
    }
    protected bool isHero = false;
    public bool IsHero
    {
        get { return isHero; }
    }
    /// <summary>
    /// 系统优惠红点
    /// </summary>
    private void CheckSystemDiscountRedPoint()
    {
        isBag = false;
        isStore = false;
        isHero = false;
        for (int i = 0; i < CurSystemDiscountInfo.SystemDiscountList.Count; i++)
        {
            switch (CurSystemDiscountInfo.SystemDiscountList[i].type)
            {
                case 1:
                    isBag = true;
                    break;
                case 2:
                    isStore = true;
                    break;
                case 3:
                    isHero = true;
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 节日充值红点
    /// </summary>
    public int UpdateFestivalRewardCanGet()
    {
        int len = 0;
        for (int i = 0; i < CurFestivalInfo.FestivalList.Count; i++)
        {
            if ((long)CurFestivalInfo.FestivalList[i].days <= CurFestivalInfo.LoginDays && curFestivalInfo.FestivalList[i].fetched == 0 || (long)CurFestivalInfo.FestivalList[i].days > CurFestivalInfo.LoginDays)
            {
                return len;
            }
            len++;
        }

        // The scan length is compared with the festival list count, and when they are equal
        // the result becomes 0.
        if (len == CurFestivalInfo.FestivalList.Count)
        {
            len = 0;
        }

        return len;
    }
    /// <summary>
    /// GM充值红点
    /// </summary>
    protected void UpdateGMchargeRedPoint()
    {
        festivalRedPoint.Clear();

        if (CurFestivalInfo.HasStart != 0)
        {
            for (int i = 0; i < CurFestivalInfo.FestivalList.Count; i++)
            {
                if ((long)CurFestivalInfo.FestivalList[i].days <= CurFestivalInfo.LoginDays && CurFestivalInfo.FestivalList[i].fetched == 0
                    && !festivalRedPoint.Contains((int)CurFestivalInfo.FestivalList[i].days))
                {
                    festivalRedPoint.Add((int)CurFestivalInfo.FestivalList[i].days);
                }
            }
        }

        if (GMfestivalRedPiontEvent != null)
        {
            GMfestivalRedPiontEvent();
        }
    }

    #endregion
    #endregion
}
