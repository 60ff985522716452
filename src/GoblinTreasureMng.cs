/*
 * Client-side cache and network bridge for a group of timed activities: treasure draws,
 * cross-server recharge and consume ranks, integral shops, limited achievements, home rebuild,
 * lottery, special and mystery packages, prerogative gifts, the turntable and time discounts.
 * CreateNew and Init register one server message handler per activity and send the first requests.
 * Each handler casts the incoming Pt to its packet type, builds or updates the cached info object,
 * recomputes the matching red-point tags on GameCenter.mainPlayerMng, and then raises a
 * System.Action so the UI can re-read the getters. C2S_ methods send action-coded requests through
 * NetMsgMng, and UnRegist must run before a second Init on the same instance.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;


/// <summary>
/// CreateNew reuses the instance already held in GameCenter.goblinTreasureMng when there is one, so
/// the public events below keep their subscribers across a re-init.
/// </summary>
public class GoblinTreasureMng
{
    public System.Action OnWeekActiveIsOpenEvent; 
    /// <summary>
    /// Raw list from the last week-activity packet. Read it through CurWeekActiveIsOpenInfoList,
    /// which filters it.
    /// </summary>
    protected List<activity_list> curWeekActiveIsOpenInfoList = new List<activity_list>();

    /// <summary>
    /// Null until the first treasure packet arrives, then updated in place; UnRegist sets it back
    /// to null.
    /// </summary>
    protected SingleGoblinTreasureInfo curSingleGoblinTreasureInfo = null;
    public System.Action OnGoblinTreasureEvent; // 夺宝刷新   

    public System.Action OnGoblinTreasureHistoryEvent; // 夺宝历史刷新
    /// <summary>
    /// Draw history. Type 1 packets replace its contents and type 2 packets append to it; the
    /// getter exposes this same list object.
    /// </summary>
    protected List<treasure_record_des> historyInfoList = new List<treasure_record_des>();
	
	public System.Action OnRechargeGiftPackEvent; // 充值礼包刷新

    protected RechargeGiftPackInfo curRechargeGiftPackInfo = null;
	
	public System.Action OnLimitAchieveEvent; // 限时成就刷新

    protected LimitAchievementInfo curLimitAchieveInfo = null;

	public System.Action OnAllConsumeEvent; // 全服消耗排行刷新
    /// <summary>
    /// Replaced by a new object on type 0 rank packets and updated in place on any other type.
    /// </summary>
    protected CrossServerAllConsumeInfo curAllConsumeIInfo = null;
	public System.Action OnAllChargeEvent; // 全服充值排行刷新
    protected CrossServerActiveInfo curAllChargeInfo = null;
    public System.Action OnAllChargeIntegralEvent; // 充值积分刷新
    protected CrossServerAllRechargeIntegralInfo curAllChargeIntegralInfo = null;

    public System.Action OnAllConsumeIntegralEvent; // 消费积分刷新
    protected CrossServerAllConsumeIntegralInfo curAllConsumeIntegralInfo = null;

    public System.Action OnHomeReBuildEvent; // 家园充值刷新
    protected HomeReBulidInfo curHomeReBulidInfo = null;

    public System.Action OnLotteryEvent; // 欢乐夺宝刷新
    protected LotteryInfo curLotteryInfo = null;

    public System.Action OnLotteryRewardEvent; // 欢乐夺宝刷新
    /// <summary>
    /// Ids from the latest lottery result packet, cast from the packet's id to int; cleared and
    /// refilled on every result.
    /// </summary>
    protected List<int> curLotteryRewardList = new List<int>();
	
	public System.Action OnSpecialofferEvent; // 特惠礼包刷新
    /// <summary>
    /// Holds the received packet object itself rather than a wrapped info object.
    /// </summary>
    protected pt_random_gift_package_f063 curSpecialofferInfo = null;

    //大转盘抽中位置的下标
    public int posItem = -1;
    //大转盘获得的奖励物品列表
    public  List<EquipmentInfo> rewardColl = new List<EquipmentInfo>();
    /// <summary>
    /// Raised after posItem and rewardColl have been refilled from a draw result, so listeners see
    /// both together.
    /// </summary>
    public  System.Action OnSlyderAdventuresRewardEvent;

    #region 神秘特惠
    /// <summary>
    /// Stays true until a mystery packet with a start time before its end time arrives; that packet
    /// shows the red point once. UnRegist sets it back to true.
    /// </summary>
    private bool isFirstLoginMysteryPackage = true;
    public bool mysteryPackageToggleIsClick;

    /// <summary>
    /// Both times are cast to int from the packet. CheckMysteryPackageRedPoint treats start &gt;=
    /// end as no open window.
    /// </summary>
    private int mysteryPackageStartTime;
    private int mysteryPackageEndTime;

    private string mysteryPackageDes = string.Empty;
    /// <summary>
    /// Replaced by the packet's own list on each mystery update.
    /// </summary>
    private List<mystery_gift_info_des> mysteryPackageList = new List<mystery_gift_info_des>();

    public System.Action OnMysteryPackageUpdate;
    #endregion
    
    #region 御赐礼包
    protected PrerogativeBagInfo curPrerogativeBagInfo = null;
    public System.Action OnPrerogativeBagEvent;

    /// <summary>
    /// While true, every prerogative bag packet turns its red point on whatever the entry statuses.
    /// The constructor and Init set it to true; it is public so other code can clear it.
    /// </summary>
    public bool IsFirstRed = true;
    #endregion
    
    #region 御赐钻石
    protected PrerogativeDiamondInfo curPrerogativeDiamondInfo = null;
    public  System.Action OnPrerogativeDiamondEvent;
    #endregion

    #region 大转盘
    protected SlyderAdventuresInfo curSlyderAdventuresInfo = null;
    public  System.Action OnSlyderAdventuresEvent;
    #endregion

    #region 时空折扣
    protected TimesDiscountsInfo curTimeDiscountsInfo = null;
    public  System.Action OnTimesDiscountsEvent;
    #endregion

    public GoblinTreasureMng()
	{
        IsFirstRed = true;
	}
    
	/// <summary>
	/// Returns null when the player manager is missing. Otherwise it returns a new initialised
	/// manager, or it unregisters and re-inits the existing GameCenter instance. On that second
	/// path the caches are reset while the instance, and the delegates attached to its events, stay
	/// the same.
	/// </summary>
	public static GoblinTreasureMng CreateNew(MainPlayerMng _mng)
	{
		if( _mng == null )
		{
			Debug.LogError("主角管理类为空，构造MyFriendMng失败，程序：王小明");
			return null;
		}
		
		if(GameCenter.goblinTreasureMng == null)
		{
            GoblinTreasureMng tGoblinTreasureMng = new GoblinTreasureMng();
			tGoblinTreasureMng.Init(_mng);
			return tGoblinTreasureMng;
		}
		else
		{
			// Removes the handlers and backpack subscriptions from the earlier Init before Init
			// adds them again, so they are not attached a second time.
			GameCenter.goblinTreasureMng.UnRegist(_mng);
			GameCenter.goblinTreasureMng.Init(_mng);
			return GameCenter.goblinTreasureMng;
		}
	}

	/// <summary>
	/// Registers 19 packet handlers by message id and subscribes two red-point checks to backpack
	/// changes. It then sends 12 initial requests, whose answers come back through those handlers.
	/// The turntable, prerogative and time-discount data are not requested here and need their own
	/// C2S_ calls.
	/// </summary>
	protected void Init(MainPlayerMng _mng)
	{
        MsgHander.Regist(61560, S2C_WeekActiveIsOpenInfo);   //一周活动开启类型的信息
        MsgHander.Regist(61547, S2C_GetMysteryPackageInfo);  //神秘特惠礼包
        MsgHander.Regist(61561, S2C_GotTimesDiscountsInfoList);  //时空以外折扣礼包
        MsgHander.Regist(61568, S2C_GotPrerogativeDiamondInfoList);   //御赐钻石
        MsgHander.Regist(61569, S2C_GotPrerogativeBagInfoList);  //御赐礼包
        MsgHander.Regist(61570, S2C_GotSlyderAdventuresInfoList);  //大转盘详细信息
        MsgHander.Regist(61571, S2C_GotSlyderAdventuresRewardId);  //获取大转盘

        IsFirstRed = true;
        // Both checks compare inventory counts against costs, so they must re-run whenever the
        // backpack changes, not only when their packets arrive.
        GameCenter.inventoryMng.OnBackpackUpdate += UpdateRedPoint;
        GameCenter.inventoryMng.OnBackpackUpdate += UpDateSlyderAdventuresRedPoint;
        MsgHander.Regist(61731, S2C_GoblinTreasureInfo);
        MsgHander.Regist(61732, S2C_GoblinTreasureHistoryInfo);
	    MsgHander.Regist(61457, S2C_RechargeGiftPackInfo);
	    MsgHander.Regist(61481, S2C_LimitAchievementInfo);
	    MsgHander.Regist(54299, S2C_AllChargeInfo);
	    MsgHander.Regist(54298, S2C_AllConsumeInfo);
        MsgHander.Regist(54303, S2C_AllChargeIntegralInfo);
        MsgHander.Regist(54302, S2C_AllConsumeIntegralInfo);
        MsgHander.Regist(61511, S2C_AllHomeReBulidInfo);
        MsgHander.Regist(61526, S2C_GetLotteryInfo);
        MsgHander.Regist(61527, S2C_GetLotteryRewardInfo);
        MsgHander.Regist(61539, S2C_GetSpecialofferInfo);
	    // Clears the special offer so stale data is not shown before the new reply arrives.
	    curSpecialofferInfo = null;

        // Requests go out only after every handler is registered, so a quick reply still finds its
        // handler.
        C2S_AskWeekActiveOpenTypeInfo();
		C2S_AskRequestGoblinTreasureInfo();
		C2S_AskRechargeGiftPackInfo();
		C2S_AskLimitAchieveInfo();
		C2S_AskChargeIntegralInfo();
		C2S_AskAllChargeInfo();
		C2S_AskConsumeIntegralInfo();
		C2S_AskAllConsumeInfo();
		C2S_AskHomeReBuildInfo();
		C2S_AskLotteryInfo();
		C2S_AskSpecialofferInfo();
        C2S_AskMysteryPackageInfo();
    }
	
	/// <summary>
	/// Mirror of Init: removes the same message handlers and backpack subscriptions and resets most
	/// caches. The week list, home rebuild, lottery, lottery reward and mystery data are not reset
	/// here; they keep their values until the next packet replaces them.
	/// </summary>
	protected void UnRegist(MainPlayerMng _mng)
	{
        MsgHander.UnRegist(61560, S2C_WeekActiveIsOpenInfo);   //一周活动开启类型的信息
        MsgHander.UnRegist(61561, S2C_GotTimesDiscountsInfoList);  //时空以外折扣礼包
        MsgHander.UnRegist(61547, S2C_GetMysteryPackageInfo);  //神秘特惠礼包
        MsgHander.UnRegist(61568, S2C_GotPrerogativeDiamondInfoList);   //御赐钻石
        MsgHander.UnRegist(61569, S2C_GotPrerogativeBagInfoList);  //御赐礼包
        MsgHander.UnRegist(61570, S2C_GotSlyderAdventuresInfoList);  //大转盘详细信息
        MsgHander.UnRegist(61571, S2C_GotSlyderAdventuresRewardId);  //获取大转盘
        GameCenter.inventoryMng.OnBackpackUpdate -= UpdateRedPoint;
        GameCenter.inventoryMng.OnBackpackUpdate -= UpDateSlyderAdventuresRedPoint;
        // Nulling these makes the getters return null until fresh packets arrive. The turntable
        // red-point check also bails out early on null.
        curSlyderAdventuresInfo = null;
        curPrerogativeDiamondInfo = null;
        curTimeDiscountsInfo = null;
        curPrerogativeBagInfo = null;
        MsgHander.UnRegist(61731, S2C_GoblinTreasureInfo);
        MsgHander.UnRegist(61732, S2C_GoblinTreasureHistoryInfo);
        MsgHander.UnRegist(61457, S2C_RechargeGiftPackInfo);
        MsgHander.UnRegist(61481, S2C_LimitAchievementInfo);
        MsgHander.UnRegist(54299, S2C_AllChargeInfo);
        MsgHander.UnRegist(54298, S2C_AllConsumeInfo);
        MsgHander.UnRegist(54303, S2C_AllChargeIntegralInfo);
        MsgHander.UnRegist(54302, S2C_AllConsumeIntegralInfo);
        MsgHander.UnRegist(61511, S2C_AllHomeReBulidInfo);
        MsgHander.UnRegist(61526, S2C_GetLotteryInfo);
        MsgHander.UnRegist(61527, S2C_GetLotteryRewardInfo);
        MsgHander.UnRegist(61539, S2C_GetSpecialofferInfo);
		curSingleGoblinTreasureInfo = null;
		curRechargeGiftPackInfo = null;
		curLimitAchieveInfo = null;
		curAllConsumeIInfo = null;
		curAllChargeInfo = null;
		curAllChargeIntegralInfo = null;
		curAllConsumeIntegralInfo = null;
		// Cleared in place rather than replaced, so a caller holding the list from HistoryInfoList
		// also sees it empty.
		historyInfoList.Clear();

        curSpecialofferInfo = null;
        // Re-arms the one-time mystery red point for the next login.
        isFirstLoginMysteryPackage = true;
    }
    
    /// <summary>
    /// Builds a new list on each call, holding only entries with a non-empty icon. Example: three
    /// stored entries, one with an empty icon, give a two-item list. Changing the returned list
    /// does not touch the cache.
    /// </summary>
    public List<activity_list> CurWeekActiveIsOpenInfoList
    {
        get
        {
            List<activity_list> wTempList = new List<activity_list>();
            for (int i = 0; i < curWeekActiveIsOpenInfoList.Count; i++)
            {
                if (!string.IsNullOrEmpty(curWeekActiveIsOpenInfoList[i].icon))
                {
                    wTempList.Add(curWeekActiveIsOpenInfoList[i]);
                }   
            }
            return wTempList;
        }
    }

    /// <summary>
    /// Pattern shared by every S2C_ handler: the as-cast gives null for a packet of another type,
    /// and such a packet is ignored without raising the event.
    /// </summary>
    protected void S2C_WeekActiveIsOpenInfo(Pt _info)
    {
        pt_gm_activity_f078 info = _info as pt_gm_activity_f078;
        if (info != null)
        {
           // Keeps the packet's own list reference, with no copy.
           curWeekActiveIsOpenInfoList = info.activity_list;
            if (OnWeekActiveIsOpenEvent != null)
            {
                OnWeekActiveIsOpenEvent();
            }
        }
    }
	
	/// <summary>
	/// 夺宝内容
	/// </summary>
	public SingleGoblinTreasureInfo CurSingleGoblinTreasureInfo
	{
		get
		{
			return curSingleGoblinTreasureInfo;
		}	
	}
	/// <summary>
	/// The first packet creates the info object and later packets call Update on it, so references
	/// taken from CurSingleGoblinTreasureInfo stay valid across refreshes.
	/// </summary>
	protected void S2C_GoblinTreasureInfo(Pt _info)
	{
		pt_gm_act_treasure_f123 info = _info as pt_gm_act_treasure_f123;
		if( info != null)
		{
			SingleGoblinTreasureData wSingleGoblinTreasureData =  new SingleGoblinTreasureData(info);
			if(curSingleGoblinTreasureInfo == null)
			{
				curSingleGoblinTreasureInfo = new SingleGoblinTreasureInfo(wSingleGoblinTreasureData);
			}
			else
			{
				curSingleGoblinTreasureInfo.Update(wSingleGoblinTreasureData);
			}
			if(OnGoblinTreasureEvent != null)
			{
				OnGoblinTreasureEvent();
			}
		}
	}

	public List<treasure_record_des> HistoryInfoList
	{
		get
		{
			return historyInfoList;
		}
	}
	/// <summary>
	/// Type 1 is a full history that replaces the list. Type 2 adds only records not already
	/// present. Any other type leaves the list unchanged but still raises the event.
	/// </summary>
	protected void S2C_GoblinTreasureHistoryInfo(Pt _info)
	{
		pt_gm_act_treasure_record_f124 info = _info as pt_gm_act_treasure_record_f124;
		if( info != null)
		{
            if (info.type == 1)
            {
                historyInfoList.Clear();
                for (int i = 0; i < info.records.Count; i++)
                {
                    historyInfoList.Add(info.records[i]);
                }
            }
            else if (info.type == 2)
            {
                for (int i = 0; i < info.records.Count; i++)
                {
                    // Contains uses the record type's Equals, so what counts as a duplicate
                    // depends on how that type compares.
                    if (!historyInfoList.Contains(info.records[i]))
                    {
                        historyInfoList.Add(info.records[i]);
                    }
                }
            }
			
			if(OnGoblinTreasureHistoryEvent != null)
			{
				OnGoblinTreasureHistoryEvent();
			}
		}
	}

	#region 限时礼包
	/// <summary>
	/// 充值礼包信息
	/// </summary>
	public RechargeGiftPackInfo CurRechargeGiftPackInfo
	{
		get
		{
			return curRechargeGiftPackInfo;
		}	
	}

	public LimitAchievementInfo CurLimitAchieveInfo
	{
		get
		{
			return curLimitAchieveInfo;
		}	
	}

	/// <summary>
	/// Creates the info object on first arrival and updates it in place afterwards, then notifies
	/// listeners.
	/// </summary>
	protected void S2C_RechargeGiftPackInfo(Pt _info)
	{
		pt_gm_act_package_f011 info = _info as pt_gm_act_package_f011;
		if( info != null)
		{
			RechargeGiftPackData wRechargeGiftPackData =  new RechargeGiftPackData(info);
			if(curRechargeGiftPackInfo == null)
			{
				curRechargeGiftPackInfo = new RechargeGiftPackInfo(wRechargeGiftPackData);
			}
			else
			{
				curRechargeGiftPackInfo.Update(wRechargeGiftPackData);
			}
			
			if(OnRechargeGiftPackEvent != null)
			{
				OnRechargeGiftPackEvent();
			}
		}
	}
	
	/// <summary>
	/// The red point is recomputed before the event fires, so listeners see the dot state and the
	/// data in step.
	/// </summary>
	protected void S2C_LimitAchievementInfo(Pt _info)
	{
		pt_limit_achievement_info_f029 info = _info as pt_limit_achievement_info_f029;
		if( info != null)
		{
			LimitAchievementData wLimitAchievementData =  new LimitAchievementData(info);
			if(curLimitAchieveInfo == null)
			{
				curLimitAchieveInfo = new LimitAchievementInfo(wLimitAchievementData);
			}
			else
			{
				curLimitAchieveInfo.Update(wLimitAchievementData);
			}
			CheckRedPoint();
			if(OnLimitAchieveEvent != null)
			{
				OnLimitAchieveEvent();
			}
		}
	}

    /// <summary>
    /// Clears the limit-achievement dot first and then re-adds it only when a claimable entry is
    /// found. It relies on a null cache leaving the dot off.
    /// </summary>
    private void CheckRedPoint()
    {
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.LimiteAchieve);
        if (curLimitAchieveInfo != null)
        {
            // Needs exactly one activity entry. With zero or several it logs a warning and
            // returns, which leaves the dot off.
            if (curLimitAchieveInfo.LimitAchievementList.Count != 1)
            {
                Debug.LogWarning("长度不一致！！！");
                return;
            }
            List<limit_achievement_day_des> dayList = curLimitAchieveInfo.LimitAchievementList[0].day_list;
            List<limit_achievement_own_des> ownList = curLimitAchieveInfo.LimitAchievementList[0].own_list;
            List<limit_achievement_total_des> totalList = curLimitAchieveInfo.LimitAchievementList[0].total_list;

            bool dayCanGet = false;
            bool ownCanGet = false;
            bool totalCanGet = false;

            // A flag of 0 in any of the day, own or total lists is treated as claimable, and that
            // turns the dot on. Each loop stops at its first match.
            for (int i = 0; i < dayList.Count; i++)
            {
                if (dayList[i].can_day == 0)
                {
                    dayCanGet = true;
                    break;
                }
            }
            for (int i = 0; i < ownList.Count; i++)
            {
                if (ownList[i].can_own == 0)
                {
                    ownCanGet = true;
                    break;
                }
            }
            for (int i = 0; i < totalList.Count; i++)
            {
                if (totalList[i].can_all == 0)
                {
                    ownCanGet = true;
                    break;
                }
            }
            if (dayCanGet || ownCanGet || totalCanGet)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.LimiteAchieve);
            }
        }
    }

	/// <summary>
	/// 全服消耗排行信息
	/// </summary>
	public CrossServerAllConsumeInfo CurAllConsumeIInfo
	{
		get
		{
			return curAllConsumeIInfo;
		}	
	}

	/// <summary>
	/// Type 0 builds a fresh info object. Any other type updates the existing one in place, so it
	/// expects a type 0 packet to have arrived first.
	/// </summary>
	protected void S2C_AllConsumeInfo(Pt _info)
	{
		pt_consume_global_rank_info_d41a info = _info as pt_consume_global_rank_info_d41a;
		if( info != null)
		{
			CrossServerAllConsumeData wData =  new CrossServerAllConsumeData(info);
			if(info.type == 0)
			{
				curAllConsumeIInfo = new CrossServerAllConsumeInfo(wData);
			}
			else
			{
				curAllConsumeIInfo.Update(wData);
			}

			if(OnAllConsumeEvent != null)
			{
				OnAllConsumeEvent();
			}
		}
	}
	
	/// <summary>
	/// 全服充值排行信息
	/// </summary>
	public CrossServerActiveInfo CurAllChargeInfo
	{
		get
		{
			return curAllChargeInfo;
		}	
	}

	/// <summary>
	/// Same type 0 create / other-type update split as the consume rank handler.
	/// </summary>
	protected void S2C_AllChargeInfo(Pt _info)
	{
		pt_recharge_global_rank_info_d41b info = _info as pt_recharge_global_rank_info_d41b;
		if( info != null)
		{
			CrossServerActiveData wData =  new CrossServerActiveData(info);
			if (info.type == 0)
			{
				curAllChargeInfo = new CrossServerActiveInfo(wData);
			}
			else
			{
				curAllChargeInfo.Update(wData);
			}
			
			if(OnAllChargeEvent != null)
			{
				OnAllChargeEvent();
			}
		}
	}


    /// <summary>
    /// 充值积分
    /// </summary>
    public CrossServerAllRechargeIntegralInfo CurAllChargeIntegralInfo
    {
        get
        {
            return curAllChargeIntegralInfo;
        }
    }

	/// <summary>
	/// Creates the integral shop info once and updates it afterwards. The red-point check runs
	/// after that, so the info is never null when the check reads it.
	/// </summary>
	protected void S2C_AllChargeIntegralInfo(Pt _info)
	{
		pt_rechargejifen_shop_d41f info = _info as pt_rechargejifen_shop_d41f;
		if( info != null)
		{
			CrossServerAllRechargeIntegralData wData =  new CrossServerAllRechargeIntegralData(info);
			if(curAllChargeIntegralInfo == null)
			{
				curAllChargeIntegralInfo = new CrossServerAllRechargeIntegralInfo(wData);
			}
			else
			{
				curAllChargeIntegralInfo.Update(wData);
			}
            CheckAllChargeIntegralRedPoint();
			if(OnAllChargeIntegralEvent != null)
			{
				OnAllChargeIntegralEvent();
			}
		}
	}
	
	
	/// <summary>
	/// 消费积分
	/// </summary>
	public CrossServerAllConsumeIntegralInfo CurAllConsumeIntegralInfo
	{
		get
		{
			return curAllConsumeIntegralInfo;
		}	
	}

	/// <summary>
	/// Consume-side twin of the recharge integral handler, with its own red-point tag.
	/// </summary>
	protected void S2C_AllConsumeIntegralInfo(Pt _info)
	{
		pt_consumejifen_shop_d41e info = _info as pt_consumejifen_shop_d41e;
		if( info != null)
		{
			CrossServerAllConsumeIntegralData wData =  new CrossServerAllConsumeIntegralData(info);
			if(curAllConsumeIntegralInfo == null)
			{
				curAllConsumeIntegralInfo = new CrossServerAllConsumeIntegralInfo(wData);
			}
			else
			{
				curAllConsumeIntegralInfo.Update(wData);
			}
            CheckAllConsumeIntegralRedPoint();
			if(OnAllConsumeIntegralEvent != null)
			{
				OnAllConsumeIntegralEvent();
			}
		}
	}


    /// <summary>
    /// 家园升级信息
    /// </summary>
    public HomeReBulidInfo CurHomeReBulidInfo
    {
        get
        {
            return curHomeReBulidInfo;
        }
    }

    /// <summary>
    /// Creates the home rebuild info once and updates it afterwards, then sets the personal and
    /// full-server dots before notifying listeners.
    /// </summary>
    protected void S2C_AllHomeReBulidInfo(Pt _info)
    {
        pt_gm_act_recharge_point_f047 info = _info as pt_gm_act_recharge_point_f047;
        if (info != null)
        {
            HomeReBulidData wData = new HomeReBulidData(info);
            if (curHomeReBulidInfo == null)
            {
                curHomeReBulidInfo = new HomeReBulidInfo(wData);
            }
            else
            {
                curHomeReBulidInfo.Update(wData);
            }
            CheckHomeReBulidRedPoint();
            if (OnHomeReBuildEvent != null)
            {
                OnHomeReBuildEvent();
            }
        }
    }

    /// <summary>
    /// Sets the personal and full-server tags on their own, from the first entry's own_list and
    /// total_list. An entry with its flag at 0 in either list turns on the matching tag.
    /// </summary>
    private void CheckHomeReBulidRedPoint()
    {
        // With no entries it returns without touching either tag, so the dots keep their earlier
        // state.
        if (curHomeReBulidInfo.HomeReBulidList.Count <= 0)
        {
            return;
        }
        List<act_recharge_own_des> personInfo = curHomeReBulidInfo.HomeReBulidList[0].own_list;
        bool personGet = false;
        for (int i = 0; i < personInfo.Count; i++)
        {
            if (personInfo[i].can_own == 0)
            {
                personGet = true;
                break;
            }
        }
        if (personGet)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HomeReBulidRedPersonal);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HomeReBulidRedPersonal);
        }
        List<act_recharge_total_des> allInfo = curHomeReBulidInfo.HomeReBulidList[0].total_list;
        bool allGet = false;
        for (int i = 0; i < allInfo.Count; i++)
        {
            if (allInfo[i].can_all == 0)
            {
                allGet = true;
                break;
            }
        }
        if (allGet)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HomeReBulidRedFullSuit);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HomeReBulidRedFullSuit);
        }
    }

    /// <summary>
    /// 欢乐夺宝数据
    /// </summary>
    public LotteryInfo CurLotteryInfo
    {
        get
        {
            return curLotteryInfo;
        }
    }

    /// <summary>
    /// Creates the lottery info once and updates it afterwards, then runs RedPoint before raising
    /// the event.
    /// </summary>
    protected void S2C_GetLotteryInfo(Pt _info)
    {
        pt_gm_act_lottery_carousel_f056 info = _info as pt_gm_act_lottery_carousel_f056;
        if (info != null)
        {
            LotteryData wData = new LotteryData(info);
            if (curLotteryInfo == null)
            {
                curLotteryInfo = new LotteryInfo(wData);
            }
            else
            {
                curLotteryInfo.Update(wData);
            }
            RedPoint();
            if (OnLotteryEvent != null)
            {
                OnLotteryEvent();
            }
        }
    }

    /// <summary>
    /// Clears the lottery dot, then turns it back on if any point reward in the first entry has
    /// status 0. With no info or no entries, the dot stays off.
    /// </summary>
    private void RedPoint()
    {
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Lottery);
        if (curLotteryInfo == null || curLotteryInfo.LotteryList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < curLotteryInfo.LotteryList[0].point_reward_list.Count; i++)
        {
            if (curLotteryInfo.LotteryList[0].point_reward_list[i].status == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Lottery);
                break;
            }
        }
    }

    public List<int> CurLotteryRewardList
    {
        get
        {
            return curLotteryRewardList;
        }
    }

    /// <summary>
    /// Rebuilds the id list from each list item's id, keeping packet order.
    /// </summary>
    protected void S2C_GetLotteryRewardInfo(Pt _info)
    {
        pt_lottery_carousel_list_f057 info = _info as pt_lottery_carousel_list_f057;
        if (info != null)
        {
            curLotteryRewardList.Clear();
            for (int i = 0; i < info.list.Count; i++)
            {
                curLotteryRewardList.Add((int)info.list[i].id);
            }
            if (OnLotteryRewardEvent != null)
            {
                OnLotteryRewardEvent();
            }
        }
    }
	
	
	public pt_random_gift_package_f063 CurSpecialofferInfo
    {
        get
        {
            return curSpecialofferInfo;
        }
    }
	
	/// <summary>
	/// Stores the whole packet; listeners read its fields through CurSpecialofferInfo.
	/// </summary>
	protected void S2C_GetSpecialofferInfo(Pt _info)
    {
        pt_random_gift_package_f063 info = _info as pt_random_gift_package_f063;
        if (info != null)
        {
            curSpecialofferInfo = info;
            if (OnSpecialofferEvent != null)
            {
                OnSpecialofferEvent();
            }
        }
    }

    /// <summary>
    /// Request pattern: pt_action_d002 carries only an action code. The server answers through the
    /// matching S2C_ handler registered in Init.
    /// </summary>
    public void C2S_AskWeekActiveOpenTypeInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11148;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskRechargeGiftPackInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11018;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskRequestGoblinTreasureInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 10041;
        NetMsgMng.SendMsg(_d);
    }

    /// <summary>
    /// pt_action_int_d003 adds one ulong argument, here the treasure id.
    /// </summary>
    public void C2S_AskRequestOpenTreasure(ulong _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.data = _id;
        info.action = 10040;
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// pt_action_two_int_d012 sends the id and the quantity as two ulong values.
    /// </summary>
    public void C2S_AskExChangeShop(ulong _id, ulong _num)
    {
        pt_action_two_int_d012 info = new pt_action_two_int_d012();
        info.data_One = _id;
        info.data_Two = _num;
        info.action = 10042;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_AskHistoryRecordInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 10043;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskLimitAchieveInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11054;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskLimitAchieveReward(ulong _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.data = _id;
        info.action = 11055;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_AskAllChargeInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 1354;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskAllConsumeInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 1355;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskChargeIntegralInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 1356;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskConsumeIntegralInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 1357;
        NetMsgMng.SendMsg(_d);
    }

    /// <summary>
    /// The three ints are cast to ulong; a negative value would wrap to a very large number,
    /// because C# casts are unchecked by default.
    /// </summary>
    public void C2S_AskExchangeItem(int _type, int _itemid, int _num)
    {
        pt_action_tri_int_f025 info = new pt_action_tri_int_f025();
        info.action = 14000;
        info.data_One = (ulong)_type;
        info.data_Two = (ulong)_itemid;
        info.data_Three = (ulong)_num;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_AskHomeReBuildInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11075;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskHomeReBuildRewardGet(ulong _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.data = _id;
        info.action = 11076;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_AskLotteryInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11100;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskLotteryLuckyReward(ulong _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.data = _id;
        info.action = 11101;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_AskLotteryIntegralRewardGet(ulong _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.data = _id;
        info.action = 11102;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_AskSpecialofferInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11119;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskSpecialofferReward()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11120;
        NetMsgMng.SendMsg(_d);
    }

    /// <summary>
    /// An empty or null code shows client message 141 and sends nothing.
    /// </summary>
    public void C2S_AskCDKReward(string _cdk)
    {
        if (string.IsNullOrEmpty(_cdk))
        {
            GameCenter.messageMng.AddClientMsg(141);
            return;
        }
        pt_action_string_d004 info = new pt_action_string_d004();
        info.action = 8017;
        // The code is upper-cased before sending, so "ab12" goes out as "AB12".
        info.data = _cdk.ToUpper();
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// Turns the dot on if any shop item costs no more than the player's recharge integral, and
    /// clears it otherwise. Example: items needing 500 and 1200 with 800 points match on the first
    /// one, so the dot is added and the method returns.
    /// </summary>
    private void CheckAllChargeIntegralRedPoint()
    {
        for (int i = 0; i < curAllChargeIntegralInfo.ShopItemList.Count; i++)
        {
            jifen_shop shopItem = curAllChargeIntegralInfo.ShopItemList[i];
            if (shopItem.need_jifen <= curAllChargeIntegralInfo.MySelfChargeIntegral)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.ChargeIntegralRed);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.ChargeIntegralRed);
    }

    /// <summary>
    /// Same rule as the recharge integral check, applied to consume integral with its own tag.
    /// </summary>
    private void CheckAllConsumeIntegralRedPoint()
    {
        for (int i = 0; i < curAllConsumeIntegralInfo.ShopItemList.Count; i++)
        {
            jifen_shop shopItem = curAllConsumeIntegralInfo.ShopItemList[i];
            if (shopItem.need_jifen <= curAllConsumeIntegralInfo.MySelfConsumeIntegral)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.AllConsumeIntegralRed);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.AllConsumeIntegralRed);
    }
	
	#endregion

    #region 神秘特惠
    /// <summary>
    ///  神秘特惠活动开始的时间
    /// </summary>
    public int MysteryPackageStartTime
    {
        get { return mysteryPackageStartTime; }
        private set { mysteryPackageStartTime = value; }
    }
    /// <summary>
    /// 神秘特惠活动结束的时间
    /// </summary>
    public int MysteryPackageEndTime
    {
        get { return mysteryPackageEndTime; }
        private set { mysteryPackageEndTime = value; }
    }
    /// <summary>
    /// 神秘特惠的活动简介
    /// </summary>
    public string MysteryPackageDes
    {
        get { return mysteryPackageDes; }
        private set { mysteryPackageDes = value; }
    }
    /// <summary>
    ///  神秘特惠详细信息
    /// </summary>
    public List<mystery_gift_info_des> MysteryPackageList { get { return mysteryPackageList; } }


    /// <summary>
    /// Copies the time window and description, swaps in the packet's list, then checks the red
    /// point before notifying listeners.
    /// </summary>
    protected void S2C_GetMysteryPackageInfo(Pt _info)
    {
        pt_mystery_gift_info_f06b info = _info as pt_mystery_gift_info_f06b;
        if (info != null)
        {
            MysteryPackageStartTime = (int)info.startTime;
            MysteryPackageEndTime = (int)info.endTime;
            MysteryPackageDes = info.desc;

            // Clear runs on the old list object before the field is pointed at the packet's list.
            mysteryPackageList.Clear();
            mysteryPackageList = info.datas;

            CheckMysteryPackageRedPoint();

            if (OnMysteryPackageUpdate != null) OnMysteryPackageUpdate();

        }
    }

    public void C2S_AskMysteryPackageInfo()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 10018;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_AskReceiveMysteryPackage(uint _id)
    {
        pt_action_int_d003 _d = new pt_action_int_d003();
        _d.action = 10019;
        _d.data = _id;
        NetMsgMng.SendMsg(_d);
    }

    /// <summary>
    /// The dot is cleared on every update and re-added only for the first packet with an open
    /// window. Example: start 100 and end 200 on the first packet shows the dot; a second packet
    /// clears it and does not add it back. A packet with start &gt;= end returns before the flag is
    /// cleared, so the one-time dot is still pending for a later valid packet.
    /// </summary>
    private void CheckMysteryPackageRedPoint()
    {
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MysteryPackageRed);
        if (MysteryPackageStartTime >= MysteryPackageEndTime) return;

        if (isFirstLoginMysteryPackage)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.MysteryPackageRed);
        }

        isFirstLoginMysteryPackage = false;
    }

    #endregion

    #region 御赐礼包
    public PrerogativeBagInfo GetCurPrerogativeBagInfo
    {
        get
        {
            return curPrerogativeBagInfo;
        }
    }

    /// <summary>
    /// Each packet builds a new info object rather than updating the old one, so a reference taken
    /// from the getter before the packet keeps the old data.
    /// </summary>
    protected void S2C_GotPrerogativeBagInfoList(Pt _info)
    {
        pt_gm_act_rmb_package_f081 info = _info as pt_gm_act_rmb_package_f081;
        if (info != null)
        {
            PrerogativeBagData wData = new PrerogativeBagData(info);
            curPrerogativeBagInfo = new PrerogativeBagInfo(wData);
            UpdatePrerogativeBagRedPoint();

            if (OnPrerogativeBagEvent != null) OnPrerogativeBagEvent();
        }
    }

    /// <summary>
    /// While IsFirstRed holds, the dot is always added. Otherwise it is cleared and re-added if any
    /// entry has status 0.
    /// </summary>
    private void UpdatePrerogativeBagRedPoint()
    {
        
        if (IsFirstRed)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.PrerogativeBagRed);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.PrerogativeBagRed);

            for (int i = 0; i < curPrerogativeBagInfo.PrerogativeBagDataList.Count; ++i)
            {
                if (curPrerogativeBagInfo.PrerogativeBagDataList[i].status == 0)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.PrerogativeBagRed);
                    break;
                }
            }
        }
    }

    public void C2S_RequestPrerogativeBagData()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11153;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_GetPrerogativeBagReward(ulong _index)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 11154;
        info.data = _index;
        NetMsgMng.SendMsg(info);
    }
    #endregion

    #region 御赐钻石
    public PrerogativeDiamondInfo GetCurPrerogativeDiamondInfo
    {
        get
        {
            return curPrerogativeDiamondInfo;
        }
    }

    /// <summary>
    /// Rebuilds the diamond info from each packet, like the prerogative bag handler, then
    /// recomputes its dot.
    /// </summary>
    protected void S2C_GotPrerogativeDiamondInfoList(Pt _info)
    {
        pt_gm_act_diamond_package_f080 info = _info as pt_gm_act_diamond_package_f080;
        if (info != null)
        {
            PrerogativeDiamondData wData = new PrerogativeDiamondData(info);
            curPrerogativeDiamondInfo = new PrerogativeDiamondInfo(wData);
            UpdatePrerogativeRedPoint();

            if (OnPrerogativeDiamondEvent != null) OnPrerogativeDiamondEvent();
        }
    }

    /// <summary>
    /// Clears the diamond dot, then re-adds it if any entry has status 0.
    /// </summary>
    private void UpdatePrerogativeRedPoint()
    {    
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.PrerogativeDiamondRed);
        for (int i = 0; i < curPrerogativeDiamondInfo.PrerogativeDiamondDataList.Count; ++i)
        {
            if (curPrerogativeDiamondInfo.PrerogativeDiamondDataList[i].status == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.PrerogativeDiamondRed);
                break;
            }
        }
    }

    public void C2S_RequestPrerogativeDiamondData()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11151;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_GetPrerogativeDiamondReward(ulong _index)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 11152;
        info.data = _index;
        NetMsgMng.SendMsg(info);
    }

    #endregion

    #region 大转盘
    public SlyderAdventuresInfo GetCurSlyderAdventuresInfo
    {
        get
        {
            return curSlyderAdventuresInfo;
        }
    }

    /// <summary>
    /// Each packet rebuilds the turntable info, then the dots are recomputed against the current
    /// inventory.
    /// </summary>
    protected void S2C_GotSlyderAdventuresInfoList(Pt _info)
    {
        pt_gm_act_turntable_f082 info = _info as pt_gm_act_turntable_f082;
        if (info != null)
        {
            SlyderAdventuresData wData = new SlyderAdventuresData(info);
            curSlyderAdventuresInfo = new SlyderAdventuresInfo(wData);
            UpDateSlyderAdventuresRedPoint();

            if (OnSlyderAdventuresEvent != null) OnSlyderAdventuresEvent();
        }
    }
    /// <summary>
    /// posItem takes the drawn slot index. rewardColl is refilled with preview-only EquipmentInfo
    /// built from each item's id, count and level, cast to int.
    /// </summary>
    protected void S2C_GotSlyderAdventuresRewardId(Pt _info)
    {
        pt_gm_act_turntable_draw_result_f083 info = _info as pt_gm_act_turntable_draw_result_f083;
        if (info != null)
        {
            posItem = (int)info.id;
            rewardColl.Clear();
            for (int i = 0; i < info.item_list.Count; i++)
            {
                EquipmentInfo eq = new EquipmentInfo((int)info.item_list[i].item_id,(int)info.item_list[i].item_num, EquipmentBelongTo.PREVIEW, (int)info.item_list[i].item_lev);
                rewardColl.Add(eq);
            }
            if (OnSlyderAdventuresRewardEvent != null) OnSlyderAdventuresRewardEvent();
        }
    }

    /// <summary>
    /// Handles two tags: one for having enough cost items to spin, one for an unclaimed point
    /// reward. Both are cleared first. A null info or null data leaves them off, which also covers
    /// backpack updates that arrive before any turntable packet.
    /// </summary>
    private void UpDateSlyderAdventuresRedPoint()
    {
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.SlyderAdventuresRed);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.SlyderAdventuresRewardRed);
        if (curSlyderAdventuresInfo == null || curSlyderAdventuresInfo.SlyderAdventuresData == null) return;

        // Only the first cost entry is checked. Example: a cost of 5 against 3 in the inventory
        // gives enough = false, so no spin dot.
        bool enough = curSlyderAdventuresInfo.SlyderAdventuresData.item_cost[0].item_num <= GameCenter.inventoryMng.GetNumberByID(
            (int)curSlyderAdventuresInfo.SlyderAdventuresData.item_cost[0].item_id);

        if (enough) GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.SlyderAdventuresRed);

        // Any point reward with status 0 turns on the reward dot; the loop stops at the first one.
        List<act_turntable_point_reward_list> pointRewardDataList =  curSlyderAdventuresInfo.SlyderAdventuresData.point_reward;
        for (int i = 0; i < pointRewardDataList.Count; ++i)
        {
            if (pointRewardDataList[i].status == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.SlyderAdventuresRewardRed);
                break;
            }
        }
    }

    public void C2S_RequestSlyderAdventuresData()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11155;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_RequestSlyderAdventuresDataRefresh()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11158;
        NetMsgMng.SendMsg(_d);
    }

    public void C2S_GetSlyderAdventuresReward(ulong _index)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 11156;
        info.data = _index;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_GetSlyderAdventures(ulong _index)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 11157;
        info.data = _index;
        NetMsgMng.SendMsg(info);
    }
    #endregion

    #region 时空折扣
    public TimesDiscountsInfo GetCurTimesDiscountsInfo
    {
        get
        {
            return curTimeDiscountsInfo;
        }
    }

    /// <summary>
    /// Rebuilds the discount info from each packet and recomputes its dot, which is also re-run on
    /// every backpack update.
    /// </summary>
    protected void S2C_GotTimesDiscountsInfoList(Pt _info)
    {
        pt_gm_act_point_package_f079 info = _info as pt_gm_act_point_package_f079;
        if (info != null)
        {
            TimesDiscountsData wData = new TimesDiscountsData(info);
            curTimeDiscountsInfo = new TimesDiscountsInfo(wData);
            UpdateRedPoint();

            if (OnTimesDiscountsEvent != null) OnTimesDiscountsEvent();
        }
    }

    /// <summary>
    /// Clears the discount dot, then looks at the first box of each entry. It acts only on the
    /// first entry whose first box has status 0, then stops.
    /// </summary>
    private void UpdateRedPoint()
    {
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TimesDiscountsRed);
        if (curTimeDiscountsInfo == null) return;
        for (int i = 0; i<curTimeDiscountsInfo.TimesDiscountsDataList.Count ; ++i)
        {
            // Only box_list[0] of each entry is consulted; the other boxes do not affect the dot.
            act_point_package_box_des box = curTimeDiscountsInfo.TimesDiscountsDataList[i].box_list[0];
            if (box.status == 0)
            {
                // Type 0 boxes turn the dot on with no cost check.
                if (box.type == 0)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.TimesDiscountsRed);
                }
                else if (box.type == 1)
                {
                    // Type 1 adds the dot first, then removes it if the recharge-money count is
                    // below any cost's item_num. Example: a cost of 300 with 200 held removes it.
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.TimesDiscountsRed);
                    for (int j = 0; j < box.cost.Count; j++)
                    {
                        if (GameCenter.inventoryMng.GetNumberByType((int)eThingsType.eThings_RechargeItemMoney) < box.cost[j].item_num)
                        {
                            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TimesDiscountsRed);
                            break;
                        }
                    }
                }
                // Ends the search after the first status-0 box, whether or not the dot stayed on.
                break;
            }
        } 
    }

    public void C2S_RequestTimesDiscountsData()
    {
        pt_action_d002 _d = new pt_action_d002();
        _d.action = 11149;
        NetMsgMng.SendMsg(_d);
    }

    /// <summary>
    /// Sends the chosen entry index as a single ulong with the claim action.
    /// </summary>
    public void C2S_GetTimesDiscountsReward(ulong _index)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 11150;
        info.data = _index;
        NetMsgMng.SendMsg(info);
    }
    #endregion
}
