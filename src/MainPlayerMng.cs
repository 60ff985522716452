/// <summary>
/// Acts as the hub for the local main player: it holds the player's MainPlayerInfo, builds dozens
/// of feature managers and publishes each one into a matching GameCenter static field, and handles
/// a small set of server messages itself. CreateNew either builds a fresh instance or reuses
/// GameCenter.mainPlayerMng by calling UnRegist and then Init. ApplySubData then sends the first
/// batch of data requests through those GameCenter fields. The class also tracks server time from a
/// received timestamp plus local elapsed time, and decides which game functions are open from
/// config thresholds. It keeps red-point and progress text per tag, the owned head icons, and a
/// queue of outgoing move packets that C2S_TickMove flushes.
/// </summary>
public class MainPlayerMng
{
	//主角创建回调
	public static System.Action	OnCreateNew = null;
	//主角一级数据
	protected MainPlayerInfo mainPlayerInfo;
	//目的地
	protected UnityEngine.Vector3 desPoint = UnityEngine.Vector3.zero;
	/// <summary>
	/// The setter stores a value only when it differs and raises no event itself;
	/// S2C_UpdateDesPoint invokes OnDesPointUpdate after assigning it.
	/// </summary>
	public UnityEngine.Vector3 DesPoint
	{
		get { return this.desPoint;}
		set
		{
			if(this.desPoint != value)
			{
				this.desPoint = value;
			}
		}
	}

	//是否为同类型场景转换
	protected bool curIsTransSameTypeScene = false;

	//是否等待场景物体操作的消息反馈（简单的防止断网后长时间采集）
	protected bool isWaitTouchSceneItemMsg = false;	
	public bool IsWaitTouchSceneItemMsg
	{
		get
		{	
			// Reading the property also expires the wait: it stays true for at most 2 seconds
			// after C2S_TouchSceneItem. For example, a touch at time 10.0 reads true at 11.9 and
			// false from 12.0 on, and the flag is then cleared for good. S2C_CollectResult can
			// clear it sooner.
			if(this.isWaitTouchSceneItemMsg && (UnityEngine.Time.time - this.startTouchTime) >= 2.0f)
			{
				this.isWaitTouchSceneItemMsg = false;
			}
			return this.isWaitTouchSceneItemMsg;
		}
	}
	//点击场景物体的时间
	protected float startTouchTime = 0.0f;

	//是否为第一次登陆游戏
	protected bool isFirstLoginInGame = true;

	//是否领过下载礼包
	private bool hasGetDownloadBonus = false;
	public bool HasGetDownloadBonus
	{
		get { return hasGetDownloadBonus; }
		set { hasGetDownloadBonus = value; }
	}

	/// <summary>
	/// Set true by ApplySubData and reset to false by every Init, so it shows whether the login
	/// data batch has been requested for the current player info.
	/// </summary>
	protected bool hasApplySubData = false;

	public System.Action OnDesPointUpdate;

	public System.Action OnDownloadBonusBack;

	public System.Action OnVipInfoBack;


	public InventoryMng inventoryMng;
	public TaskMng taskMng;
	public NewEntourageMng newentourageMng;
	public TeamMng teamMng;
	public NewbieGuideMng newbieGuideMng;
	public PetMng petMng;
	public ChapterMng chapterMng;
	public RebornMng rebornMng;
	public MallMng mallMng;
	public GuildMng guildMng;
	public NewHomePlayMng newhomePlayMng;
	public LimitTaskMng limitTaskMng;
	public BossTimeLimitMng bossTimeLimitMng;
	public BuffTimeMng buffTimeMng;
	public MountMng mountMng;
	public ArtifactMng artifactMng;
	public ArenaMng arenaMng;
	public StrideArenaMng strideArenaMng;
	public CosmeticMng cosmeticMng;
	public SkillMng skillMng;
	public NewMyFriendMng newMyFriendMng;
	public RankingMng   rankingMng;
	public LoginNoticeMng  loginNoticeMng;
	public ChangeLineMng changeLineMng;

	public CountDownMng countDownMng;    	
	public SevenTargetMng sevenTargetMng;
	public TrialFarmMng trialFarmMng;
	public DungeonMng dungeonMng;
	public SettlementMng settlementMng;
	public RechargeMng rechargeMng;
	public VipRechargeMng vipRechargeMng;
	public RechargeRewardMng rechargeRewardMng;
	public GoblinTreasureMng goblinTreasureMng;
	public GodInstalledMng godInstalledMng;
	public ContinuousTopUpMng continuousTopUpMng;
	public MazeGameMng mazeGameMng;
	public LimitSummonMng limitSummonMng;
	public ReincarnationMng reincarnationMng;
	public GMActivityMng gmActivityMng;
	public OpenServiceMng openServiceMng;

	public PeakLevelMng peakLevelMng;
	public LargeMapMng largeMapMng;
	public GemMng gemMng;
	public TitleMng titleMng;
	public DailyActivityMng dailyActivityMng;
	public MailBoxMng mailBoxMng;
	public StoryRewardMng storyRewardMng;

	public WorldBossDungeonMng worldBossDungeonMng;

	//上次场景id
	public int lastSceneID = -1;


	//水上旅行
	public WaterTravelMng waterTravelMng;
	//放飞兽
	public EioMng eioMng;
	//更改名字
	public ChangeNameMng changeNameMng;
	public ChatMng chatMng;

	//轮盘池
	public RandomChestMng randomChestMng;

	//宝箱寻宝
	public SearchTreasureMng searchTreasureMng;

	//奇遇系统
	public AdventureMng adventureMng;

	//猎杀英雄
	public HeroKillerMng heroKillerMng;

	//投镖系统
	public DartMng dartMng;

	//计时器
	public TimeMng timeMng;

	//成就系统
	public NewAchieveMng newachievementMng;

	//宝书系统
	public TreasureBookMng treasureBookMng;

	//时装
	public FashionMng fashionMng;

	//快速战斗
	public QuickFightMng quickFight;

	//元素神殿
	public ElementMng elementMng;

	//天赋系统
	public TalentMng talentMng;

	//秘境寻宝
	public MiningMng miningMng;

	//头像系统
	public HeadSysMng headSysMng;

	//英雄远征
	public HeroExpeditionMng heroExpeditionMng;

	//传说等级
	public LegendaryLevelMng legendaryLevelMng;

	public bool onForceIncrease = false;
	public bool onTeamChange = false;

    /// <summary>
    /// This method reads GameCenter.mainPlayerMng but never assigns it; a new instance is only
    /// returned. On reuse, UnRegist must run before Init, because UnRegist unsubscribes from the
    /// info that Init is about to replace. If the order were reversed, the old info would keep its
    /// OnBaseUpdate handlers and the new info would lose its handlers.
    /// </summary>
    public static MainPlayerMng CreateNew(MainPlayerInfo _mainplayerInfo)
    {
		if(GameCenter.mainPlayerMng == null)
		{
	        MainPlayerMng mainplayerMng = new MainPlayerMng();
	        mainplayerMng.Init(_mainplayerInfo);
			return mainplayerMng;
		}
		else
		{
			GameCenter.mainPlayerMng.UnRegist();
			GameCenter.mainPlayerMng.Init(_mainplayerInfo);
			return GameCenter.mainPlayerMng;
		}
    }

    /// <summary>
    /// Resets the per-login open-function state (firstOpen false, OpenDic empty), so the next
    /// UpdateNewFun does a full silent rebuild. Each manager is then created and mirrored into
    /// GameCenter, and later code such as ApplySubData reaches the managers through those static
    /// fields.
    /// </summary>
    protected void Init(MainPlayerInfo _mainplayerInfo)
    {
        this.mainPlayerInfo = _mainplayerInfo;
        this.hasApplySubData = false;
        // A new info has no scene yet: its first scene is a first login.
        this.isFirstLoginInGame = true;
        this.firstOpen = false;
        this.OpenDic.Clear();
        this.IsFlying = false;

		#region RegistMsg
        // These eight registrations are mirrored one-for-one in UnRegist; adding a handler here
        // needs the matching UnRegist line, or the handler on a reused instance will not be
        // removed before the next Init.
        MsgHander.Regist(0xB104, this.S2C_OnLoginInGame);
        MsgHander.Regist(0xD204, this.S2C_CollectResult);
        MsgHander.Regist(0xD236, this.S2C_GetTimeResult);
        MsgHander.Regist(0xF067, this.S2C_GetSystemTimeZone);
        MsgHander.Regist(0xE129, this.S2C_UpdateDesPoint);
        MsgHander.Regist(0xF013, this.S2C_DownloadBonusBack);
		MsgHander.Regist(0xD02A, this.S2C_GetHeadIconInfo);
		MsgHander.Regist(0xD01D, this.S2C_UpdateBase);
		#endregion

        //创建主角背包或扩展主角背包
        this.inventoryMng = InventoryMng.CreateNew(this);
		GameCenter.inventoryMng = this.inventoryMng;

		//随从系统管理类
		this.newentourageMng = NewEntourageMng.CreateNew(this);
		GameCenter.newentourageMng = this.newentourageMng;
		
		//替身系统
        this.petMng = PetMng.CreateNew(this);
		GameCenter.petMng = this.petMng;
		
		//章节副本系统
        this.chapterMng = ChapterMng.CreateNew(this);
		GameCenter.chapterMng = this.chapterMng;

		//重生
		this.rebornMng = RebornMng.CreateNew(this);
		GameCenter.rebornMng = this.rebornMng;

		//商城
		this.mallMng = MallMng.CreateNew(this);
		GameCenter.mallMng = this.mallMng;

		//公会
		this.guildMng = GuildMng.CreateNew(this);
		GameCenter.guildMng = this.guildMng;

		//推图
		this.newhomePlayMng = NewHomePlayMng.CreateNew(this);
		GameCenter.newhomePlayMng = this.newhomePlayMng;

		//限时系统
		this.limitTaskMng = LimitTaskMng.CreateNew(this);
		GameCenter.limitTaskMng = this.limitTaskMng;

		//boss之家系统
		this.bossTimeLimitMng = BossTimeLimitMng.CreateNew(this);
		GameCenter.bossTimeLimitMng = this.bossTimeLimitMng;
		
		//buff管理
		this.buffTimeMng = BuffTimeMng.CreateNew(this);
		GameCenter.buffTimeMng = this.buffTimeMng;

		//坐骑
		this.mountMng = MountMng.CreateNew(this);
		GameCenter.mountMng = this.mountMng;

		//神器
		this.artifactMng = ArtifactMng.CreateNew(this);
		GameCenter.artifactMng = this.artifactMng;

		//竞技场
		this.arenaMng = ArenaMng.CreateNew(this);
		GameCenter.arenaMng = this.arenaMng;

		//跨服竞技场
		StrideArenaMng strideArena = StrideArenaMng.CreateNew(this);
		GameCenter.strideArenaMng = strideArena;
		
		//时装系统
		this.cosmeticMng = CosmeticMng.CreateNew(this);
		GameCenter.cosmeticMng = this.cosmeticMng;

		//任务系统
		this.taskMng = TaskMng.CreateNew(this);
		GameCenter.taskMng = this.taskMng;
		
		this.teamMng = TeamMng.CreateNew();
		GameCenter.teamMng = this.teamMng;

		//跨线转换
		this.changeLineMng = ChangeLineMng.CreateNew(this);
		GameCenter.changeLineMng = this.changeLineMng;

		//好友
		this.newMyFriendMng = NewMyFriendMng.CreateNew(this);
		GameCenter.newMyFriendMng = this.newMyFriendMng;

		//排行榜
		this.rankingMng = RankingMng.CreateNew();
		GameCenter.rankingMng = this.rankingMng;

		//倒计时系统
		this.countDownMng = CountDownMng.CreateNew();
		GameCenter.countDownMng = this.countDownMng;

		//试炼之地
		this.trialFarmMng = TrialFarmMng.CreateNew();
		GameCenter.trialFarmMng = this.trialFarmMng;

		//副本处理系统
		this.dungeonMng = DungeonMng.CreateNew();
		GameCenter.dungeonMng = this.dungeonMng;

		//结算
		this.settlementMng = SettlementMng.CreateNew();
		GameCenter.settlementMng = this.settlementMng;

		//开服天数管理
		this.openServiceMng = OpenServiceMng.CreateNew(this);
		GameCenter.openServiceMng = this.openServiceMng;

		//随机宝箱
		this.randomChestMng = RandomChestMng.CreateNew(this);
		GameCenter.randomChestMng = this.randomChestMng;

		//充值
		this.rechargeMng = RechargeMng.CreateNew(this);
		GameCenter.rechargeMng = this.rechargeMng;

		//vip充值
		this.vipRechargeMng = VipRechargeMng.CreateNew(this);
		GameCenter.vipRechargeMng = this.vipRechargeMng;

		//充值计划
		this.rechargeRewardMng = RechargeRewardMng.CreateNew(this);
		GameCenter.rechargeRewardMng = this.rechargeRewardMng;

		//地精冒险
		this.goblinTreasureMng = GoblinTreasureMng.CreateNew(this);
		GameCenter.goblinTreasureMng = this.goblinTreasureMng;

		//神明降临
		this.godInstalledMng = GodInstalledMng.CreateNew();
		GameCenter.godInstalledMng = this.godInstalledMng;

		//连续充值
		this.continuousTopUpMng = ContinuousTopUpMng.CreateNew(this);
		GameCenter.continuousTopUpMng = this.continuousTopUpMng;

		//迷城探险
		this.mazeGameMng = MazeGameMng.CreateNew(this);
		GameCenter.mazeGameMng = this.mazeGameMng;

		//限时招募
		this.limitSummonMng = LimitSummonMng.CreateNew(this);
		GameCenter.limitSummonMng = this.limitSummonMng;

		//转身系统
		this.reincarnationMng = ReincarnationMng.CreateNew(this);
		GameCenter.reincarnationMng = this.reincarnationMng;
		
		//GM活动
		this.gmActivityMng = GMActivityMng.CreateNew();
		GameCenter.gmActivityMng = this.gmActivityMng;

		//巅峰等级
		this.peakLevelMng = PeakLevelMng.CreateNew();
		GameCenter.peakLevelMng = this.peakLevelMng;

		//技能点
		this.skillMng = SkillMng.CreateNew(this);
		GameCenter.skillMng = this.skillMng;

		//宝石
		this.gemMng = GemMng.CreateNew(ref this.gemMng);
		GameCenter.gemMng = this.gemMng;

		//称号
		this.titleMng = TitleMng.CreateNew(ref this.titleMng);
		GameCenter.titleMng = this.titleMng;

		//日常活动
		this.dailyActivityMng = DailyActivityMng.CreateNew();
		GameCenter.dailyActivityMng = this.dailyActivityMng;

		//邮件
		this.mailBoxMng = MailBoxMng.CreateNew();
		GameCenter.mailBoxMng = this.mailBoxMng;

		//释放兽
		this.eioMng = EioMng.CreateNew();
		GameCenter.eioMng = this.eioMng;

		//改名换姓
		this.changeNameMng = ChangeNameMng.CreateNew();
		GameCenter.changeNameMng = this.changeNameMng;

		//聊天
		this.chatMng = ChatMng.CreateNew();
		GameCenter.chatMng = this.chatMng;

		//时装
		this.fashionMng = FashionMng.CreateNew(this);
		GameCenter.fashionMng = this.fashionMng;

        // A new list object is created on each Init, so a caller that kept the old
        // OpenFunctionList reference will not see later additions.
        this.openFunctionList = new System.Collections.Generic.List<FunctionType>();
        // Every base-value change on the info reaches LvOpenFunction, which recomputes open
        // functions only when the tag is Level.
        this.mainPlayerInfo.OnBaseUpdate += this.LvOpenFunction;
        this.mainPlayerInfo.OnBaseUpdate += this.LvCloseWnd;

		//宝箱寻宝
		this.searchTreasureMng = SearchTreasureMng.CreateNew(this);
		GameCenter.searchTreasureMng = this.searchTreasureMng;

		//奇遇系统
		this.adventureMng = AdventureMng.CreateNew(this);
		GameCenter.adventureMng = this.adventureMng;

		this.heroKillerMng = HeroKillerMng.CreateNew(this);
		GameCenter.heroKillerMng = this.heroKillerMng;

		//投镖系统
		this.dartMng = DartMng.CreateNew(this);
		GameCenter.dartMng = this.dartMng;

		//计时器
		this.timeMng = TimeMng.CreateNew();
		GameCenter.timeMng = this.timeMng;

		//成就系统
		this.newachievementMng = NewAchieveMng.CreateNew(this);
		GameCenter.newachievementMng = this.newachievementMng;

		//宝书系统
		this.treasureBookMng = TreasureBookMng.CreateNew(this);
		GameCenter.treasureBookMng = this.treasureBookMng;

		//新手引导
		this.newbieGuideMng = NewbieGuideMng.CreateNew(this);
		GameCenter.newbieGuideMng = this.newbieGuideMng;

		//大地图系统
		this.largeMapMng = LargeMapMng.CreateNew(this);
		GameCenter.largeMapMng = this.largeMapMng;

		//快速战斗管理器
		this.quickFight = QuickFightMng.CreateNew();
		GameCenter.quickFightMng = this.quickFight;

		//元素神殿
		this.elementMng = ElementMng.CreateNew();
		GameCenter.elementMng = this.elementMng;

		//天赋管理
		this.talentMng = TalentMng.CreateNew();
		GameCenter.talentMng = this.talentMng;

		//秘境寻宝
		this.miningMng = MiningMng.CreateNew();
		GameCenter.miningMng = this.miningMng;

		//头像
		this.headSysMng = HeadSysMng.CreateNew (this);
		GameCenter.headSysMng = this.headSysMng;

		//英雄远征
		this.heroExpeditionMng = HeroExpeditionMng.CreateNew();
		GameCenter.heroExpeditionMng = this.heroExpeditionMng;

		//故事副本奖励
		this.storyRewardMng = StoryRewardMng.CreateNew(this);
		GameCenter.storyRewardMng = this.storyRewardMng;	

		//英雄装备与通用奖励
		GameCenter.commonHeroEquipMng = CommonHeroEquipMng.CreateNew();
		GameCenter.commonRewardMng = CommonRewardMng.CreateNew();

		//世界Boss
		this.worldBossDungeonMng = WorldBossDungeonMng.CreateNew();
		GameCenter.worldBossDungeonMng = this.worldBossDungeonMng;

		//水上旅行
		this.waterTravelMng = WaterTravelMng.CreateNew();
		GameCenter.waterTravelMng = this.waterTravelMng;

		//新手指引界面
		GameCenter.uIMng.GenGUI(GUIType.NEWBIEGUIDE, true);

		//七日目标
		this.sevenTargetMng = SevenTargetMng.CreateNew();
		GameCenter.sevenTargetMng = this.sevenTargetMng;

		//传说等级
		this.legendaryLevelMng = LegendaryLevelMng.CreateNew(this);
		GameCenter.legendaryLevelMng = this.legendaryLevelMng;
    }
    /// <summary>
    /// Undoes what Init attached to this instance and the current info, and empties redPointFun so
    /// red points from the previous player do not carry over. The UpdateRedPointFun listeners are
    /// not notified of this clearing.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB104, this.S2C_OnLoginInGame);
        MsgHander.UnRegist(0xD204, this.S2C_CollectResult);
        MsgHander.UnRegist(0xD236, this.S2C_GetTimeResult);
        MsgHander.UnRegist(0xF067, this.S2C_GetSystemTimeZone);
        MsgHander.UnRegist(0xE129, this.S2C_UpdateDesPoint);
        MsgHander.UnRegist(0xF013, this.S2C_DownloadBonusBack);
		MsgHander.UnRegist(0xD02A, this.S2C_GetHeadIconInfo);
		MsgHander.UnRegist(0xD01D, this.S2C_UpdateBase);

		this.mainPlayerInfo.OnBaseUpdate -= this.LvOpenFunction;
		this.mainPlayerInfo.OnBaseUpdate -= this.LvCloseWnd;

		this.redPointFun.Clear ();

        this.IsFlying = false;
    }
	public bool HasApplySubData
	{
		get
		{
			return hasApplySubData;
		}
	}
	public MainPlayerInfo MainPlayerInfo
	{
		get
		{
			return this.mainPlayerInfo;
		}
	}
	public bool CurIsTransSameTypeScene
	{
		get
		{
			return this.curIsTransSameTypeScene;
		}
		protected set
		{
			if(this.curIsTransSameTypeScene != value)
			{
				this.curIsTransSameTypeScene = value;
			}
		}
	}
	//网络时间戳
	protected long networkTime = 0;
	public bool isNetworkTime = false;
	/// <summary>
	/// Any assignment, even of 0, marks isNetworkTime true; nothing in this class sets the flag
	/// back to false.
	/// </summary>
	public long NetworkTime
	{
		get { return this.networkTime;}
		set
		{
			this.networkTime = value;
			this.isNetworkTime = true;
		}
	}
	public long networkStartTiem=0;

    /// <summary>
    /// Server time is the timestamp last received plus the whole seconds of Time.time elapsed since
    /// it arrived, shifted by the time-zone offset. For example, with timeDate 1000 received at
    /// Time.time 50.4 (offset 50), timeZone 3600 and Time.time now 80.9, the value passed is 3600 +
    /// 1000 + 80 - 50 = 4630. The offset is added as-is, so it has to be in seconds like the other
    /// terms.
    /// </summary>
    public System.DateTime TimeDate
    {
        get
        {
			//采用实际时间计算服务器时间	    
			return TimeStamp.GetUinxTime(this.timeZone + this.timeDate + (int)UnityEngine.Time.time - this.offsetTimeDate);
        }
    }
    public int timeDate = 0; //初始时间
    public int timeZone = 0;//服务器的初始时区
    public int offsetTimeDate = 0;

    /// <summary>
    /// Same sum as TimeDate without the time-zone offset; in the example above it gives 1030.
    /// Before any time message arrives, timeDate and offsetTimeDate are 0, so this is just local
    /// elapsed seconds.
    /// </summary>
    public int CurTime
    {
        get
        {
            return timeDate + (int)UnityEngine.Time.time - offsetTimeDate;
        }
    }

    public string TimeNow
    {
        get
        {
            return TimeStamp.TimeToStringHourMinute(timeZone + timeDate + (int)UnityEngine.Time.time - offsetTimeDate);
        }
    }

    protected bool isFlying = false;
    /// <summary>
    /// Set true by S2C_OnLoginInGame and C2S_Fly, and reset to false by Init and UnRegist.
    /// </summary>
    public bool IsFlying
    {
        get
        {
            return this.isFlying;
        }
        set
        {
            this.isFlying = value;
        }
    }
    #region OpenSystem
    //主玩家已经开放的系统,条件不满足的暂时不要放这里了
    System.Collections.Generic.List<FunctionType> openFunctionList;
	/// <summary>
	/// Holds the function opened by the latest incremental pass of UpdateNewFun until
	/// FinishCurSysID records it and clears it.
	/// </summary>
	private SysOpenRef sysFunOpen = null;
	public System.Collections.Generic.List<FunctionType> OpenFunctionList
	{
		get { return this.openFunctionList;}
	}
    /// <summary>
    /// 返回当前系统开放ID 
    /// </summary>
    public int SysFunOpenID
    {
        get
        {
            // Returns 0 when no opening is pending.
            if (sysFunOpen != null)
            {
                return sysFunOpen.id;
            }
            return 0;
        }
    }
    public bool IsInSysFunOpen
    {
		get
		{
			// True only while an opening is pending and its sysId is not 7.
			return sysFunOpen == null ? false : sysFunOpen.sysId == 7 ? false : true;
		}
    }
    public int SysProFunID//系统即将开放
    {
        get
        {
            return sysProFunID;
        }
        set
        {
            // The setter notifies UpdateProFun on every assignment, including an unchanged value
            // or 0. Listeners therefore see 0 at the start of each incremental UpdateNewFun pass,
            // possibly followed by a new id.
            sysProFunID = value;
            if (UpdateProFun != null)
            {
                UpdateProFun(sysProFunID);
            }
        }
    }

    private int sysProFunID = 0;

    /// <summary>
    /// While false, the next UpdateNewFun rebuilds the whole list without firing open events; the
    /// flag is then set true so later passes only add new openings.
    /// </summary>
    private bool firstOpen = false;//是否开启过系统
	public bool FirstOpen
	{
		get
		{
			return firstOpen;
		}
	}
    /// <summary>
    /// Keyed by SysOpenRef.id, not by sysId, so several refs can share one sysId. Lookups by
    /// function type therefore scan the values.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, SysOpenRef> OpenDic = new System.Collections.Generic.Dictionary<int, SysOpenRef>();//记录开启过的系统

    public System.Action<int> UpdateOpenFun;
    public System.Action UpdateNewOpenFun;//更新功能开启界面显示
    public System.Action<int> DoOpenFun;
    public System.Action<int> UpdateProFun;
	private bool firstEnter = true;
	public bool FirstEnter
	{
		get
		{
			return firstEnter;
		}
	}
	/// <summary>
	/// A Mount query is answered true as soon as the recharge manager reports at least one charge,
	/// even if Mount is not in the list. With ChargeTimes 0, the answer falls back to list
	/// membership.
	/// </summary>
	public bool IsOpenFun(FunctionType _type)
	{
		if(_type == FunctionType.Mount)
		{
			int curChargeTimes = GameCenter.rechargeRewardMng.ChargeTimes;
			if(curChargeTimes >= 1)
			{
				return true;
			}
		}
		return this.openFunctionList.Contains(_type);
	}
	/// <summary>
	/// Apart from the Mount shortcut, the type must be in the list and also have a recorded ref in
	/// OpenDic with the same sysId; the second check is a linear scan of the dictionary values.
	/// </summary>
	public bool IsCanOpenFun(FunctionType _type)
	{
		if(_type == FunctionType.Mount)
		{
			int curChargeTimes = GameCenter.rechargeRewardMng.ChargeTimes;
			if(curChargeTimes >= 1)
			{
				return true;
			}
		}
		if (this.openFunctionList.Contains(_type))
		{
			foreach (SysOpenRef openRef in this.OpenDic.Values)
			{
				if (openRef.sysId == (int)_type)
				{
					return true;
				}
			}
		}
		return false;
	}
	private void LvOpenFunction(ActorBaseTag _tag, int _value, bool _bool)
	{
		if (_tag == ActorBaseTag.Level)
			this.UpdateNewFun();
	}
	public void UpdateNewFun()
	{
		// Both branches walk every config ref in list order. A ref counts as open when its
		// openTask is at or below the player's DungeonID and its openLvl is at or below Level.
		System.Collections.Generic.List<SysOpenRef> refLs = ConfigMng.Instance.SysOpenList();
		if (!this.firstOpen)
		{
			// The full rebuild clears the list but not OpenDic or SysProFunID, so entries already
			// in the dictionary and an already chosen upcoming id are kept.
			this.openFunctionList.Clear();
			for (int i = 0; i < refLs.Count; i++)
			{
				if (refLs[i].openTask <= this.mainPlayerInfo.DungeonID && refLs[i].openLvl <= this.mainPlayerInfo.Level)
				{
					this.openFunctionList.Add((FunctionType)refLs[i].sysId);
					this.OpenDic[refLs[i].id] = refLs[i];
				}


				// The upcoming function is the first ref with a nonzero openTask equal to
				// DungeonID or DungeonID + 1. For example, with DungeonID 5, the first ref whose
				// openTask is 5 or 6 is chosen, and later refs are ignored because SysProFunID is
				// no longer 0.
				if (this.SysProFunID == 0)
				{
					if (refLs[i].openTask != 0 && refLs[i].openTask >= this.mainPlayerInfo.DungeonID && refLs[i].openTask <= this.mainPlayerInfo.DungeonID + 1)
					{
						this.SysProFunID = refLs[i].id;
					}
				}
			}

			this.firstOpen = true;
		}
		else
		{
			// Cleared so the upcoming id is recomputed from scratch in this pass. This assignment
			// also fires UpdateProFun(0).
			this.SysProFunID = 0;

			for (int i = 0; i < refLs.Count; i++)
			{
				//任务及等级达到，当前系统未开启，当前功能非引导已开启
				if (!this.OpenDic.ContainsKey(refLs[i].id) && refLs[i].openTask <= this.mainPlayerInfo.DungeonID && refLs[i].openLvl <= this.mainPlayerInfo.Level && !(this.FindOpenFuctionIsAlreardyGuide(refLs[i])) && refLs[i].openTask != 0)
				{
					this.openFunctionList.Add((FunctionType)refLs[i].sysId);
					this.OpenDic[refLs[i].id] = refLs[i];
					// If several refs qualify in one pass, each fires both events but sysFunOpen
					// is left pointing at the last one.
					this.sysFunOpen = refLs[i];
					if (this.UpdateOpenFun != null)
						this.UpdateOpenFun(refLs[i].id);
					if (this.DoOpenFun != null)
						this.DoOpenFun(refLs[i].id);

				}


				if (this.SysProFunID == 0)
				{
					if (refLs[i].openTask != 0 && refLs[i].openTask >= this.mainPlayerInfo.DungeonID && refLs[i].openTask <= this.mainPlayerInfo.DungeonID + 1)
					{
						this.SysProFunID = refLs[i].id;
					}
				}
			}
		}

		if (this.UpdateNewOpenFun != null)
		{
			this.UpdateNewOpenFun();
		}
	}

	/// <summary>
	/// Returns true when any recorded ref shares the given ref's sysId, and false for null or when
	/// there is no match.
	/// </summary>
	protected bool FindOpenFuctionIsAlreardyGuide(SysOpenRef _curRef)
	{
		if (_curRef == null) return false;
		foreach (SysOpenRef openRef in this.OpenDic.Values)
		{
			if (openRef.sysId == _curRef.sysId)
			{
				return true;
			}
		}
		return false;
	}
    /// <summary>
    /// 完成当前系统开启
    /// </summary>
    public void FinishCurSysID()
    {
        // Records the pending opening in both the list and OpenDic and notifies UpdateOpenFun;
        // sysId 10010 additionally triggers a mount request first.
        if (sysFunOpen != null)
        {
			if(sysFunOpen.sysId == 10010)
			{
				GameCenter.mountMng.C2S_GetMount();
			}
            this.openFunctionList.Add((FunctionType)sysFunOpen.sysId);
			this.OpenDic[sysFunOpen.id] = sysFunOpen;
			if (this.UpdateOpenFun != null)
				this.UpdateOpenFun(sysFunOpen.id);
            
        }
        else
            UnityEngine.Debug.Log("完成当前引导但引导数据为空！");

		// Cleared on both paths, so IsInSysFunOpen turns false and SysFunOpenID returns 0 after
		// this call.
		this.sysFunOpen = null;
	}
    #endregion

    #region 系统开放进度条
    public bool HaveRedPoint(FunctionTipTag _tag)
	{
        // Membership in redPointFun, which AddRedPoint and DeleteRedPoint maintain.
        if (redPointFun.Contains(_tag))
            return true;
        return false;
    }

	//查找主城功能按钮是否有红点
	public bool HaveRedPoint(FunctionType _type)
	{
		// Returns the stored flag for the type and false when the type has no entry.
		if(this.redTipDic.ContainsKey(_type))
		{
			return this.redTipDic[_type];
		}
		return false;
	}


    public void AddRedPoint(FunctionTipTag _tag)
    {
        // Duplicate adds are ignored, and UpdateRedPointFun fires only when the set actually
        // changes; DeleteRedPoint follows the same rule.
        if (!redPointFun.Contains(_tag))
        {
            redPointFun.Add(_tag);

            if (UpdateRedPointFun != null)
                UpdateRedPointFun();
        }
    }

    public void DeleteRedPoint(FunctionTipTag _tag)
    {
        if (this.redPointFun.Contains(_tag))
        {
            this.redPointFun.Remove(_tag);

            if (UpdateRedPointFun != null)
                UpdateRedPointFun();
        }
    }

    /// <summary>
    /// Updates the progress text first and then the red point, which stays on while the unclamped
    /// current value is below the maximum. For example, 3 of 5 adds the point and 7 of 5 removes
    /// it.
    /// </summary>
    public void UpdateFunProcess(FunctionTipTag _tag, int curProcess, int _maxProcess)
    {
        this.UpdateProcess(_tag, curProcess, _maxProcess);

        if (curProcess < _maxProcess)
        {
            GameCenter.mainPlayerMng.AddRedPoint(_tag);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(_tag);
        }


    }

    protected void UpdateProcess(FunctionTipTag _tag, int curProcess, int _maxProcess)
    {
        string str = string.Empty;
        // Clamped for display only. For example, -2 of 5 shows 0, and 7 of 5 shows 5 with the
        // completed color on both numbers.
        curProcess = UnityEngine.Mathf.Clamp(curProcess, 0, _maxProcess);
        if (curProcess < _maxProcess)
        {
            str = "[b][BFF720]" + curProcess + "[-]/[F5363A]" + _maxProcess + "[-]";
        }
        else
        {
            str = "[b][BFF720]" + curProcess + "[-]/[BFF720]" + _maxProcess + "[-]";
        }

        // One string per tag, overwritten on each update, followed by a single
        // FucntionProcessDicEvent notification.
        if (this.fucntionProcessDic.ContainsKey(_tag))
            this.fucntionProcessDic[_tag] = str;
        else
            this.fucntionProcessDic.Add(_tag, str);

        if (this.FucntionProcessDicEvent != null)
            this.FucntionProcessDicEvent();
    }

    public string FuntoinProcess(FunctionTipTag _tag)
    {
        // Returns an empty string for a tag that has never been updated.
        return this.fucntionProcessDic.ContainsKey(_tag) ? this.fucntionProcessDic[_tag] : string.Empty;
    }




	private System.Collections.Generic.List<FunctionTipTag> redPointFun = new System.Collections.Generic.List<FunctionTipTag>();
	public System.Action UpdateRedPointFun;
	//记录主城功能按钮红点状态
	protected System.Collections.Generic.Dictionary<FunctionType, bool> redTipDic = new System.Collections.Generic.Dictionary<FunctionType, bool>();
    public System.Action FucntionProcessDicEvent;
    protected System.Collections.Generic.Dictionary<FunctionTipTag, string> fucntionProcessDic = new System.Collections.Generic.Dictionary<FunctionTipTag, string>();
    #endregion

	protected void S2C_OnLoginInGame(st.net.NetBase.Pt _info)
	{
		pt_req_load_scene_b104 value = _info as pt_req_load_scene_b104;

		this.IsFlying = true; // 服务推送10028飞行后,可能会推送场景消息,导致飞行视角被重置
	
		// The first scene after Init never counts as a same-type transfer, and it may open the
		// guild main UI when the player has a guild with a nonzero id.
		if(this.isFirstLoginInGame)
		{
			this.CurIsTransSameTypeScene = false;
			this.isFirstLoginInGame = false;
			
			if(GameCenter.guildMng.MyGuildInfo !=null && GameCenter.guildMng.MyGuildInfo.guildId != 0)
			{
                GameCenter.uIMng.SwitchToUIAndHide(GUIType.GUILDMAIN, SubGUIType.GUILDINFO, GUIType.HOME);
			}
		}
		else
		{
			// This comparison runs before EnterScene(value), so it uses the SceneID held before
			// the info takes the incoming scene.
			this.CurIsTransSameTypeScene = ConfigMng.Instance.IsSameTypeScene(this.mainPlayerInfo.SceneID, (int)value.scene);
		}
	
		// 进入新场景
	    this.mainPlayerInfo.EnterScene(value);
		SceneRef sceneRef = ConfigMng.Instance.GetSceneRef((int)value.scene);

        // For this case EnterScene has already run, but the scene-type initialization below is
        // skipped and control passes to the limbo manager.
        if (value.is_planes > 0)
        {
            GameCenter.limboMng.C2C_TransToLimbo(value);
            return;
        }

		// City scenes and the listed combat scene types start different initializations; any other
		// sort starts neither.
		switch(sceneRef.sort)
		{
		case SceneType.CITY:
                GameCenter.instance.GoInitCity();
			break;
		case SceneType.PEACEFIELD:
		case SceneType.CAMPFIELD:
		case SceneType.SCUFFLEFIELD:
		case SceneType.DUNGEONS:
		case SceneType.ARENA:
		case SceneType.BATTLEFIELD:
		case SceneType.COUNTRYWARFIELD:
		case SceneType.WORLDBOSS:
		case SceneType.LIMITBOSS:
		case SceneType.GLOBALGUILDBATTLE:
        case SceneType.GLOBALARENA:
        case SceneType.COMPLEXARENA:
        case SceneType.MELLEBOSS:
        case SceneType.MINING_GRAB:
                GameCenter.instance.GoInitDungeon();
			break;
		}
	}
	//检查固定场景（多线情况使用）
	private bool SceneAlwaysLoad(int sceneId, int min, int max)
	{
		// Returns true when sceneId lies inclusively between the values of two config parameters
		// looked up by id, and false when either parameter is missing.
		ParaConfigRef minRef = ConfigMng.Instance.GetParaRef(min);
		ParaConfigRef maxRef = ConfigMng.Instance.GetParaRef(max);

		if (minRef != null && maxRef != null)
		{
			if (sceneId >= minRef.val && sceneId <= maxRef.val)
			{
				return true;
			}
		}

		return false;
	}
 
	protected void S2C_CollectResult(st.net.NetBase.Pt _info)
	{
		pt_progress_bar_end_d204 value = _info as pt_progress_bar_end_d204;
		if(value == null)return;
		// A collection end for the main player's own id goes to the main info; any other uid is
		// looked up among the scene's other players. The result flag becomes true for any nonzero
		// value.
		if(value.uid == GameCenter.curMainPlayer.id)
		{
			this.MainPlayerInfo.EndCollect((int)value.target_id, value.result != 0);
		}
		else
		{
			OtherPlayerInfo target = GameCenter.sceneMng.GetOPCInfo(value.uid);
			// When the other player is unknown, the method returns before clearing
			// isWaitTouchSceneItemMsg, so that wait then ends only through the 2-second timeout.
			if(target == null)return;
			target.EndCollect((int)value.target_id, value.result != 0);
		}
		this.isWaitTouchSceneItemMsg = false;
	}

	//获取当前服务器时间
	protected void S2C_GetTimeResult(st.net.NetBase.Pt _info)
	{
        pt_system_time_d236 pt = _info as pt_system_time_d236;
		if(pt != null)
		{
            // Stores the server timestamp together with the whole-second local time at receipt,
            // which CurTime and TimeDate subtract out. For example, time 1000 arriving at
            // Time.time 50.7 stores 1000 and 50.
            this.timeDate = pt.time;
            this.offsetTimeDate = (int)UnityEngine.Time.time;
		}
    }

	//获取当前的时区
	protected void S2C_GetSystemTimeZone(st.net.NetBase.Pt _info)
	{
		pt_system_time_zone_f067 pt = _info as pt_system_time_zone_f067;
		if(pt != null)
		{
			this.timeZone = pt.time_zone;
		}
	}

	//领取到金砖下载礼
	protected void S2C_DownloadBonusBack(st.net.NetBase.Pt _info)
	{
		pt_download_reward_f013 pt = _info as pt_download_reward_f013;

		if(pt != null)
		{
			// A state of 0 means the bonus has been taken and any other state means it has not;
			// the callback fires in both cases.
			this.hasGetDownloadBonus = pt.state == 0;

			if(this.OnDownloadBonusBack != null)
			{
				this.OnDownloadBonusBack();
			}
		}
	}
	//获取新手自动寻路的位置更新
	protected void S2C_UpdateDesPoint(st.net.NetBase.Pt _info)
	{
		pt_ret_guide_tag_point_e129 pt = _info as pt_ret_guide_tag_point_e129;
		if(pt != null)
		{
			// OnDesPointUpdate is raised even when the point did not change, because the invoke
			// sits outside the setter's equality check.
			this.DesPoint = new UnityEngine.Vector3(pt.x, pt.y, pt.z);
			if(this.OnDesPointUpdate != null)
			{
				this.OnDesPointUpdate();
			}
		}
	}
    private void LvCloseWnd(ActorBaseTag _tag, int _value, bool _bool)
    {
		if(_tag == ActorBaseTag.Level)
		{
		}
    }
 	public void C2S_TouchSceneItem(ulong _instanceID)
 	{
		//给后端指明我想  干啥
 		this.C2S_Move(ObjectType.Player, GameCenter.curMainPlayer.id, GameCenter.curMainPlayer.transform.position, null, true);
 		this.C2S_TickMove();
 		// Starts the wait that IsWaitTouchSceneItemMsg times out after 2 seconds and that
 		// S2C_CollectResult ends.
 		this.isWaitTouchSceneItemMsg = true;
 		this.startTouchTime = UnityEngine.Time.time;
 		NetMsgMng.SendMsg<pt_scene_item_c019>(new pt_scene_item_c019()
		{
			target_id = (uint)_instanceID
		});
    }


    public void C2S_LoginInGame()
    {
        pt_usr_enter_scene_b003 pt03 = new pt_usr_enter_scene_b003();
        NetMsgMng.SendMsg(pt03);
    }

	public void C2S_TickMove()
	{
		// Only the most recent queued move is sent, stamped with a fresh sequence id; all earlier
		// entries are discarded. An empty queue sends nothing, and a null last entry is not sent
		// but still clears the queue.
		if(this.moveCatch.Count > 0)
		{
			pt_scene_move_c001 pt = this.moveCatch[this.moveCatch.Count - 1];
			if(pt != null)
			{
				pt.seq = NetMsgMng.CreateNewUnLockSerializeID();
				NetMsgMng.SendMsg(pt);
			}
			this.moveCatch.Clear();
		}
	}
	//记录移动的路径点
	protected System.Collections.Generic.List<pt_scene_move_c001> moveCatch = new System.Collections.Generic.List<pt_scene_move_c001>();
    /// <summary>
    /// Builds a move packet and only queues it; nothing is sent until C2S_TickMove. A non-null path
    /// supplies every point and _curPos is ignored, so an empty array produces a packet with no
    /// points. A null path sends the current position as the single point.
    /// </summary>
    public void C2S_Move(ObjectType _type, ulong _instanceID, UnityEngine.Vector3 _curPos, UnityEngine.Vector3[] _path, bool _isPathMove, int _dir = 0)
    {
		pt_scene_move_c001 ptMove = new pt_scene_move_c001();
		ptMove.oid = _instanceID;
        ptMove.dir = _dir;
        ptMove.obj_sort = (uint)_type;
        ptMove.is_path_move = _isPathMove ? (byte)1 : (byte)0;
		if(_path != null)
		{
			for(int i = 0, imax = _path.Length; i < imax; ++i)
			{
				ptMove.point_list.Add(this.Vector2Point(_path[i]));
			}
		}
		else
		{
			ptMove.point_list.Add(this.Vector2Point(_curPos));
		}
		this.moveCatch.Add(ptMove);

    }

    public void C2S_Jump()
    {
        pt_req_jump_c01a pt = new pt_req_jump_c01a();
        NetMsgMng.SendMsg(pt);
    }


	public static void C2S_LogReport(uint reportType, string msgStr)
    {
        NetMsgMng.SendMsg(new pt_client_error_report_f130()
            {
                report_type = reportType,
                msg = msgStr
            });
    }

	/// <summary>
	/// 通过传送点飞行
	/// </summary>
	public void C2S_Fly(int _flypointID)
	{
        // The flying flag is set on the manager held in GameCenter rather than on this, and the
        // info is marked as waiting for the fly before the request goes out.
        GameCenter.mainPlayerMng.IsFlying = true;
		pt_scene_fly_by_fly_point_c004 pt = new pt_scene_fly_by_fly_point_c004();
		pt.fly_point_id = _flypointID;
		this.mainPlayerInfo.IsWaitingFly = true;
		NetMsgMng.SendMsg(pt);
	}
	
	public void C2S_AskForDownloadBonus()
	{
		pt_action_d002 pt = new pt_action_d002();
		// Generic action request identified only by its action code; no reply handling happens
		// here.
		pt.action = 11020;
		NetMsgMng.SendMsg(pt);

	}

	//问服务器要当前服务器时间
	public void C2S_AskNowTime()
	{
		pt_action_d002 pt = new pt_action_d002();
		// Uses the same generic action packet with a different code.
		pt.action = 42;
		NetMsgMng.SendMsg(pt);
	}

	//登录请求
	public void ApplySubData()
	{
		// Every request below goes through GameCenter's static manager fields, so Init must have
		// run first to fill them. The mall refresh is sent four times with the same first argument
		// and second arguments 1 to 4.
		this.hasApplySubData = true;

		this.C2S_AskNowTime();

		GameCenter.taskMng.C2S_ReqTaskList();
		GameCenter.inventoryMng.C2S_ReqTrainingEquipList();
		GameCenter.rechargeMng.C2S_RequestRechargeIsDouble();
		GameCenter.vipRechargeMng.C2S_DalilyReawardState();
		GameCenter.vipRechargeMng.C2S_RequestVip();
		GameCenter.skillMng.C2S_SkillReq();
        GameCenter.inventoryMng.C2S_AskForBackPackData();
        GameCenter.inventoryMng.C2S_AskItemGroupUse();
        GameCenter.gemMng.C2S_GemReq();
        GameCenter.titleMng.C2S_AskTitle();
        GameCenter.titleMng.C2S_AskTitleLev();
        GameCenter.reincarnationMng.C2S_ReqTaskInfo();
        GameCenter.rebornMng.C2S_GetRebornTimes();
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.PUBLICINFO);
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.MEMBER);
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
        GameCenter.mountMng.C2S_GetMount();
        GameCenter.arenaMng.C2S_AskArenaInfo();
        GameCenter.arenaMng.C2S_AskNewArenaRewardInfo();
        GameCenter.arenaMng.C2S_AskNewArenaPersonalInfo();
        GameCenter.randomChestMng.C2S_AskAcumulativeNum();
        GameCenter.mallMng.C2S_AskRefresh(2007, 4);
        GameCenter.mallMng.C2S_AskRefresh(2007, 1);
        GameCenter.mallMng.C2S_AskRefresh(2007, 2);
        GameCenter.mallMng.C2S_AskRefresh(2007, 3);
        GameCenter.chapterMng.C2S_AskChapterDetails(ChapterAction.DETAILS);
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskFriendsScene);
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.RequsetAddFriend);
        GameCenter.eioMng.C2S_AskOffLineRewardInfo();
        GameCenter.rechargeRewardMng.C2S_RequestRecharge();
        GameCenter.peakLevelMng.C2S_AskAllPeakPoint();
        GameCenter.treasureBookMng.C2S_AskActivityData();
        GameCenter.rechargeRewardMng.C2S_AskContinueRechargeInfo();
        GameCenter.randomChestMng.C2S_RandomChestData();
        GameCenter.guildMng.C2S_RequestRedBoxTimes();
        GameCenter.newentourageMng.C2S_EntourageAllList(NewEntourageActionType.ASKALL);
        GameCenter.fashionMng.C2S_AskAllCosmetic();
        GameCenter.storyRewardMng.C2S_AskFunctionInfo();
        GameCenter.storyRewardMng.C2S_AskFunctionNoticeInfo();
        GameCenter.sevenTargetMng.C2S_RequestTargetMainInfo();
        GameCenter.sevenTargetMng.C2S_RequestEveryTargetInfo();
        GameCenter.artifactMng.C2S_ReqArtifactInfo();
        GameCenter.dungeonMng.C2S_RequestDGFreeNum();
        GameCenter.chatMng.C2S_GetChattingRecords();
        GameCenter.quickFightMng.C2S_ReqSystemList(1u);
        GameCenter.worldBossDungeonMng.C2S_AskWorldBossList();
		GameCenter.reincarnationMng.C2S_ReqTaskInfo();
		GameCenter.storyRewardMng.C2S_AskWorldLevInfo();
		GameCenter.waterTravelMng.C2S_AskSailingInfo();
		GameCenter.waterTravelMng.C2S_AskProtectSailingInfo();
        this.C2S_AskHeadIconInfo();
        GameCenter.headSysMng.C2S_GetHeadInfo();
        GameCenter.headSysMng.C2S_HeadSuitInfo();
        GameCenter.bossTimeLimitMng.C2S_GetSnatchBossInfo();
        GameCenter.gmActivityMng.C2S_RequestInvestmentInfo();
	}

	//向量3转换成point类型
	public st.net.NetBase.point3 Vector2Point(UnityEngine.Vector3 _v3)
	{
		// Copies the three components one by one into the network point type.
		st.net.NetBase.point3 pos = new st.net.NetBase.point3();
		pos.x = _v3.x;
		pos.y = _v3.y;
		pos.z = _v3.z;
		return pos;
	}


	//主角基础数值（货币、点数、等级等）更新
	protected void S2C_UpdateBase(st.net.NetBase.Pt _pt)
	{
		pt_update_base_d01d pt = _pt as pt_update_base_d01d;
		// Packets for any other instance id are ignored. Each property's numeric type is cast
		// directly to ActorBaseTag and applied in list order.
		if(pt != null && pt.uid == this.mainPlayerInfo.ServerInstanceID)
		{
			for(int i = 0; i < pt.property_list.Count; i++)
			{
				this.mainPlayerInfo.UpdateBaseValue((ActorBaseTag)(int)pt.property_list[i].type, pt.property_list[i].data);
			}
		}
	}
	//头像
	protected void S2C_GetHeadIconInfo(st.net.NetBase.Pt _pt)
	{
		pt_usr_head_d02a pt = _pt as pt_usr_head_d02a;
		if(pt != null)
		{
			// The red point appears only when the server list is longer than the stored one and
			// the stored one is not empty. For example, 3 stored and 4 received adds it, while the
			// first fill from 0 removes it. This test has to run before the list is replaced
			// below.
			if(pt.headlist.Count > this.ownHeadIconList.Count && this.ownHeadIconList.Count > 0)
			{
				GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeadIcon);
			}
			else
			{
				GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeadIcon);
			}

			this.curUseHeadIconId = (int)pt.useid;
			this.ownHeadIconList.Clear();
			// The owned list is fully replaced by the server's list each time, and the change
			// callback fires after the current id and list are both updated.
			for(int i = 0, imax = pt.headlist.Count; i < imax; ++i)
			{
				this.ownHeadIconList.Add((int)pt.headlist[i].headid);
			}
			if(this.OnMyHeadIconUpdate != null)
			{
				this.OnMyHeadIconUpdate();
			}
		}
	}

	public void C2S_AskChangeHeadIcon(int _id)
	{
		// Sends the requested head id as the action data; the local state changes only when a
		// later head-info message arrives.
		NetMsgMng.SendMsg(new pt_action_int_d003()
		{
			action = 14001, 
			data = (ulong)_id
		});
	}

	public void C2S_AskHeadIconInfo()
	{
		NetMsgMng.SendMsg(new pt_action_d002()
		{
			action = 14002
		});
	}

	public bool IsOwnThisHead(int _id)
	{
		// Linear scan of the owned ids; returns false when the list is empty.
		for(int i = 0, imax = this.ownHeadIconList.Count; i < imax; ++i)
		{
			if(_id == this.ownHeadIconList[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Stays 0 until the first head-info message, so MyHeadIconRef looks up id 0 before then.
	/// </summary>
	public int curUseHeadIconId = 0;
	public System.Action OnMyHeadIconUpdate;
	public System.Collections.Generic.List<int> ownHeadIconList = new System.Collections.Generic.List<int>();
	public PlayerHeadIconRef MyHeadIconRef
	{
		get
		{
			// Resolved from config on every read using the current head id; nothing is cached.
			return ConfigMng.Instance.GetPlayerHeadIconRef(this.curUseHeadIconId);
		}
	}

}
