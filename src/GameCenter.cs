/*
 * Runs the game client's top-level lifecycle from one MonoBehaviour. A state machine built in
 * InitStateMachine moves through awake, asset update, config loading, login, connection wait,
 * character select or create, and city or dungeon loading and running. Each state swaps the
 * GameStage component on a shared "Stage" object and uses managers kept in static fields, so they
 * outlive state changes. Changes are requested by sending EventType values through the Go*
 * methods, and most update handlers pump messages and pings through NetUpdate, whose ping counters
 * can close the socket or raise reconnect windows. Platform SDK callbacks arrive by method name on
 * this object, and development mode adds time-scale keys, gizmos and an on-screen command box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;


/// <summary>
/// Single scene-level controller; Start stores it in the static instance, and the state handlers
/// below read and replace the shared static managers and curGameStage.
/// </summary>
public class GameCenter : Game
{
    private const string BuglyAppIDForiOS = "YOUR_BUGLY_IOS_APP_ID";
    private const string BuglyAppIDForAndroid = "YOUR_BUGLY_ANDROID_APP_ID";

    #region debug props
    /// <summary>
    /// Read only by OnDrawGizmos in development mode: the first draws the current stage's sectors,
    /// the second draws object counts around the main player's sector.
    /// </summary>
    public bool showSector;
    public bool showSectorObjectCount;
    public bool screen_Debug_Log_S2C;
    public bool editor_Debug_Log_S2C;
    public bool screen_Debug_Log_C2S;
    public bool editor_Debug_Log_C2S;

    public int cur_Text_SceneAnima_ID;

    public bool forceTo_BreakSceneAnima;
    #endregion

    public const int pingSmooth = 200;
    public const int pingOrdinary = 500;
    public const int pingMax = 1000;
    public const int pingOff = 20000;
    /// <summary>
    /// Upper bound on pingListNum; PingStartTime stops adding entries at this count and raises the
    /// reconnect window instead.
    /// </summary>
    public const int pingMaxNum = 15;
    public float chatHornTime = 20f;
    /// <summary>
    /// Time.time captured when IsUseArtifactSkill turns true; Update compares against it to clear
    /// the flag after one second.
    /// </summary>
    protected float useArtifactSkillTime = 0f;
    protected bool isUseArtifactSkill = false;

    /// <summary>
    /// Only a false-to-true change records the start time, so setting true again while already true
    /// does not extend the one-second window that Update enforces.
    /// </summary>
    public bool IsUseArtifactSkill
    {
        get { return isUseArtifactSkill; }
        set
        {
            if (isUseArtifactSkill != value)
            {
                isUseArtifactSkill = value;

                if (isUseArtifactSkill)
                {
                    useArtifactSkillTime = Time.time;
                }
            }
        }
    }

    #region dummy object
    [System.NonSerialized]
    public GameObject dummyMobPrefab;
    [System.NonSerialized]
    public GameObject dummyNpcPrefab;
    [System.NonSerialized]
    public GameObject dummyOpcPrefab;
    #endregion

    /// <summary>
    /// Set in Start; static helpers such as SdkExit read isPlatform through it, so they need Start
    /// to have run first.
    /// </summary>
    public static GameCenter instance = null;

    public static bool DebugLogTag = false;

    #region state machine
    /// <summary>
    /// Holder GameObject for the active GameStage component; created once in EnterAwakeState and
    /// kept because the field is static, so re-entering awake reuses it.
    /// </summary>
    protected static GameObject stageObj = null;


    /// <summary>
    /// 进入游戏的事件
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// These ints are the event ids given to stateMachine.Send; which state an event reaches
        /// depends on the current state and the Add calls in InitStateMachine.
        /// </summary>
        UPDATEASSET = 1001,/// 更新updateasset
        AWAKE = 1002,/// 初始化机器状态
        INIT_CONFIG = 1003,/// 初始化配置表
        LOGIN = 1004,/// 平台登录
        WAIT_CONNECT = 1005,/// 等待服务器socket响应
        SELECTCHAR = 1006,//选择角色
        CREATCHAR = 1007,//创建角色
        ENTER_CITY = 1008,/// 进入城市
        RUN_CITY = 1009,/// 运行城市

        ENTER_DUNGEON = 1010,/// 进副本
        RUN_DUNGEON = 1011,/// 运行副本

        LOAD_GAME = 1012,/// 加载游戏
        RUN_GAME = 1013,/// 运行游戏

        WAITSDK_DOWNLOAD = 1014,
        WAITSDK_INIT = 1015,
    }

    public enum WaitConnectType
    {
        normal = 0,
        autoReconnect = 1,
        playerRecconnect = 2,
    }
    #endregion

    #region game stage
    /// <summary>
    /// Managers are static so every stage and UI can reach them; most are created in
    /// EnterAwakeState only when still null, so a second pass through awake keeps the existing
    /// ones.
    /// </summary>
    public static CameraMng cameraMng = null;
    public static UIMng uIMng = null;
    public static LoginMng loginMng = null;
    public static LoginNoticeMng loginNoticeMng = null;
    public static NetMsgMng netMsgMng = null;
    public static MainPlayerMng mainPlayerMng = null;
    public static SoundMng soundMng = null;
    public static Spawner spawner = null;
    public static MessageInstanceMng messageMng = null;
    public static PreviewManager previewManager = null;
    public static MsgLoackingMng msgLoackingMng = null;
    public static SystemSettingMng systemSettingMng = null;
    public static TimeMng timeMng = null;
    public static LimboMng limboMng = null;
    public static LegendaryLevelMng legendaryLevelMng = null;
    /// <summary>
    /// The GameStage component currently on stageObj; state entry handlers tear it down with
    /// UnRegistAll and destroy it before adding the next stage type.
    /// </summary>
    public static GameStage curGameStage = null;
    public static SceneMng sceneMng = null;
    /// <summary>
    /// Entourage objects keyed by id, with a parallel position map under the same keys;
    /// ClearEntourageObj empties both together.
    /// </summary>
    public static Dictionary<ulong, MainEntourage> curMainEntourageDic = new Dictionary<ulong, MainEntourage>();
    public static Dictionary<ulong, Vector3> curMainEntourageDicPos = new Dictionary<ulong, Vector3>();
    public static FashionMng fashionMng = null;
    public static StoryRewardMng storyRewardMng = null;

    public static AbilityMng abilityMng;
    public static InventoryMng inventoryMng;
    public static TaskMng taskMng;
    public static NewEntourageMng newentourageMng;
    public static PetMng petMng;
    public static ChapterMng chapterMng;
    public static RebornMng rebornMng;
    public static MallMng mallMng;
    public static GuildMng guildMng;
    public static NewHomePlayMng newhomePlayMng;
    public static LimitTaskMng limitTaskMng;
    public static BossTimeLimitMng bossTimeLimitMng;
    public static BuffTimeMng buffTimeMng;
    public static MountMng mountMng;
    public static ArtifactMng artifactMng;
    public static ArenaMng arenaMng;
    public static StrideArenaMng strideArenaMng;
    public static CosmeticMng cosmeticMng;
    public static ChangeLineMng changeLineMng;
    public static NewMyFriendMng newMyFriendMng;
    public static RankingMng rankingMng;
    public static SevenTargetMng sevenTargetMng;
    public static TrialFarmMng trialFarmMng;
    public static DungeonMng dungeonMng;
    public static WorldBossDungeonMng worldBossDungeonMng;
    public static WaterTravelMng waterTravelMng;
    public static SettlementMng settlementMng;
    public static RechargeMng rechargeMng;
    public static VipRechargeMng vipRechargeMng;
    public static RechargeRewardMng rechargeRewardMng;
    public static GoblinTreasureMng goblinTreasureMng;
    public static GodInstalledMng godInstalledMng;
    public static ContinuousTopUpMng continuousTopUpMng;
    public static MazeGameMng mazeGameMng;
    public static LimitSummonMng limitSummonMng;
    public static ReincarnationMng reincarnationMng;
    public static GMActivityMng gmActivityMng;
    public static CountDownMng countDownMng;
    public static TeamMng teamMng;
    public static SkillMng skillMng;
    public static GemMng gemMng;
    public static TitleMng titleMng;
    public static NewbieGuideMng newbieGuideMng;
    public static DailyActivityMng dailyActivityMng;
    public static MailBoxMng mailBoxMng;
    public static EioMng eioMng;
    public static ChangeNameMng changeNameMng;
    public static ChatMng chatMng;
    public static OpenServiceMng openServiceMng;
    public static RandomChestMng randomChestMng;
    public static SearchTreasureMng searchTreasureMng;
    public static AdventureMng adventureMng;
    public static HeroKillerMng heroKillerMng;
    public static PeakLevelMng peakLevelMng;
    public static LargeMapMng largeMapMng;
    public static NewAchieveMng newachievementMng;
    public static DartMng dartMng;
    public static TreasureBookMng treasureBookMng;
    public static QuickFightMng quickFightMng;
    public static ElementMng elementMng;
    public static TalentMng talentMng;
    public static MiningMng miningMng;
    public static HeadSysMng headSysMng;
    public static HeroExpeditionMng heroExpeditionMng;
    public static CommonHeroEquipMng commonHeroEquipMng;
    public static CommonRewardMng commonRewardMng;
    /// <summary>
    /// Main player and pet of the running scene; the init-city and init-dungeon handlers clear the
    /// player's target, and OnGUI and OnDrawGizmos skip their work while it is null.
    /// </summary>
    public static MainPlayer curMainPlayer;
    public static Pet curMainPet;

    public bool isSelectCharter;
    #endregion

    #region sdk Init

    /// <summary>
    /// Set by OnMd5UrlInited once the SDK answers, whatever the result; sdkMd5UrlFailed records
    /// whether that answer was a failure.
    /// </summary>
    protected static bool hasSDKMd5UrlInited = false;

    public static bool HasSDKMd5UrlInited
    {
        get
        {
            return hasSDKMd5UrlInited;
        }
        set
        {
            hasSDKMd5UrlInited = value;
        }
    }

    protected static bool sdkMd5UrlFailed = false;

    public static bool SdkMd5UrlFailed
    {
        get
        {
            return sdkMd5UrlFailed;
        }
        set
        {
            sdkMd5UrlFailed = value;
        }
    }
    #endregion

    #region ServerMsgState
    /// <summary>
    /// Reset to false on every entry into the login state and set to true in OnLoginResult, so it
    /// reflects only the current login attempt.
    /// </summary>
    protected static bool hasPlatformLogin = false;

    public static bool HasPlatformLogin
    {
        get
        {
            return hasPlatformLogin;
        }
        protected set
        {
            hasPlatformLogin = value;
        }
    }
    #endregion
    #region DebugMng

    public int FPS
    {
        get
        {
            return fps;
        }
    }

    /// <summary>
    /// frames counts Update calls since the last UpdateFPS sample and lastCheckTime is that
    /// sample's Time.time; both only advance while automatic quality setting is off.
    /// </summary>
    protected int fps = 0;
    protected int frames = 0;
    protected float lastCheckTime = 0.0f;
    /// <summary>
    /// Real-time clock at the last pause, compared on resume in OnApplicationPause to decide
    /// whether the connection must be dropped.
    /// </summary>
    private float lastPauseTime = 0.0f;
    protected float enterTime = 0.0f;
    protected bool hasUpdate = false;

    /// <summary>
    /// Quality captured when leaving awake; login forces HIGHT, and leaving select or create
    /// character restores this value.
    /// </summary>
    protected SystemSettingMng.RendererQuality originQaulity = SystemSettingMng.RendererQuality.HIGHT;

    /// <summary>
    /// Called once a second through InvokeRepeating; e.g. 30 frames counted since a sample 1.0 s
    /// earlier gives fps = 30, then the counter restarts at zero.
    /// </summary>
    protected void UpdateFPS()
    {
        fps = (int)(frames / (Time.time - lastCheckTime));
        lastCheckTime = Time.time;

        frames = 0;
    }

    #region recharge
    /// <summary>
    /// While true, a resume after a long pause does not close the connection, so an SDK payment
    /// screen can stay in front without dropping the socket.
    /// </summary>
    public static bool recharging = false;

    //1,2,3,4列 分别表示id,价格,魔石,和档位映射
    public static Dictionary<int, string> RechargeDict = new Dictionary<int, string>()
    {
    };
    #endregion
    #endregion

    #region MonoBehaviour

    /// <summary>
    /// Registers the singleton before starting the state machine so state handlers that go through
    /// GameCenter.instance find it; the SDK is initialised only on platform builds, the crash
    /// reporter always.
    /// </summary>
    private void Start()
    {
        instance = this;

		gameObject.transform.position = Vector3.zero;

        stateMachine.Start();

        if(isPlatform)
        {
            // 初始化平台
            LanreroSdkManager.Instance.InitSdk();
        }

        InitBuglySDK();
    }

    /// <summary>
    /// Turns on the crash-reporting agent's debug mode, initialises it with an app id and hooks its
    /// exception handler, in that order.
    /// </summary>
    private void InitBuglySDK()
    {
        BuglyAgent.ConfigDebugMode (true);
        BuglyAgent.InitWithAppId (BuglyAppIDForAndroid);
        BuglyAgent.EnableExceptionHandler ();
    }

    /// <summary>
    /// Per-frame driver: counts frames for UpdateFPS, lets the base Game update run, then handles
    /// the back key, a debug shortcut, the artifact-skill timeout and development time scaling.
    /// </summary>
    private void Update()
    {
        //关掉自动设置画质的fps计算
        if (!SystemSettingMng.HasAutoSetQuality)
        {
            // Matches the InvokeRepeating condition in EnterAwakeState, so frames are only counted
            // while UpdateFPS is sampling them.
            frames++;
        }

        base.Update();

        // On Android the back button is reported as Escape, so this is the exit path for both
        // keyboard and device back.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SdkExit();
        }

        if (Input.GetKeyDown(KeyCode.O))
        {
            uIMng.SwitchToUI(GUIType.MINING);
        }

        // Example: set true at Time.time 12.0; the first Update after 13.0 clears it, resetting
        // the timestamp first.
        if (IsUseArtifactSkill)
        {
            if (Time.time - useArtifactSkillTime > 1.0f)
            {
                useArtifactSkillTime = 0.0f;
                IsUseArtifactSkill = false;
            }
        }

        // Time-scale keys only work in development mode so release players cannot change game
        // speed.
        if (isDevelopmentPattern)
        {
            UpdateTimeScale();
        }
    }

    /// <summary>
    /// Minus and equals change Time.timeScale by 0.01 per frame while held, clamped to 0..10; e.g.
    /// holding equals for 60 frames from 1.0 gives 1.6, so the rate depends on frame rate. 0
    /// pauses, 9 restores normal speed.
    /// </summary>
    private void UpdateTimeScale()
    {
        if (Input.GetKey(KeyCode.Minus))
        {
            Time.timeScale = Mathf.Max(Time.timeScale - 0.01f, 0);
        }
        else if (Input.GetKey(KeyCode.Equals))
        {
            Time.timeScale = Mathf.Min(Time.timeScale + 0.01f, 10);
        }

        if (Input.GetKey(KeyCode.Alpha0))
        {
            Time.timeScale = 0;
        }
        else if (Input.GetKey(KeyCode.Alpha9))
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Platform builds leave straight through GameExit; otherwise open tooltips are closed and the
    /// quit window is shown so the player confirms first.
    /// </summary>
    public void SdkExit()
    {
        if (GameCenter.instance.isPlatform)
        {
            GameExit();
        }
        else
        {
            ToolTipMng.CloseAllTooltip();
            uIMng.GenGUI(GUIType.QUITWND, true);
        }
    }

    /// <summary>
    /// Receives the SDK's exit reply by method name, so the name must stay as is; the result text
    /// is not inspected.
    /// </summary>
    private void OnExitResult(string result)
    {
        GameExit();
    }

    /// <summary>
    /// Closes the socket and stops the time manager when this object is disabled or destroyed;
    /// timeMng is null-checked because it is only created in awake.
    /// </summary>
    private void OnDisable()
    {
        NetMsgMng.ConectClose();

        if (timeMng != null)
        {
            timeMng.EndTime();
        }
    }
    #endregion
	
	#region MessageRegist

    private void ResgistMsg()
    {
    }

    #endregion

	#region StateMachine
	/// <summary>
	/// Builds every state with its enter, exit and per-frame handlers, then wires event
	/// transitions; the start state is awake, whose enter handler sends the first event that picks
	/// updateAsset or initConfig.
	/// </summary>
	protected override void InitStateMachine()
    {

        // State names matter: the exit handlers compare _to.name against "waitConnect" to decide
        // whether to defer their cleanup.
        fsm.State _updateAsset = new fsm.State("updateAsset", stateMachine);
        _updateAsset.onEnter += new fsm.State.TransitionEventHandler(EnterUpdateAssetState);
        _updateAsset.onExit  += new fsm.State.TransitionEventHandler(ExitUpdateAssetState);
        _updateAsset.onAction += new fsm.State.OnActionHandler(UpdateAssetState);

        fsm.State _awake = new fsm.State("awake", stateMachine);
        _awake.onEnter += new fsm.State.TransitionEventHandler(EnterAwakeState);
        _awake.onExit += new fsm.State.TransitionEventHandler(ExitAwakeState);
        _awake.onAction += new fsm.State.OnActionHandler(UpdateAwakeState);

        fsm.State _initConfig = new fsm.State("initConfig", stateMachine);
        _initConfig.onEnter += new fsm.State.TransitionEventHandler(EnterInitConfigState);
        _initConfig.onExit += new fsm.State.TransitionEventHandler(ExitInitConfigState);
        _initConfig.onAction += new fsm.State.OnActionHandler(UpdateInitConfigState);

        fsm.State _login = new fsm.State("login", stateMachine);
        _login.onEnter += new fsm.State.TransitionEventHandler(EnterLoginState);
        _login.onExit += new fsm.State.TransitionEventHandler(ExitLoginState);
        _login.onAction += new fsm.State.OnActionHandler(UpdateLoginState);

		fsm.State _waitConnect = new fsm.State("waitConnect", stateMachine);
        _waitConnect.onEnter += new fsm.State.TransitionEventHandler(EnterWaitConnectState);
        _waitConnect.onExit += new fsm.State.TransitionEventHandler(ExitWaitConnectState);
        _waitConnect.onAction += new fsm.State.OnActionHandler(UpdateWaitConnectState);

        fsm.State _selectChar = new fsm.State("selectChar", stateMachine);
        _selectChar.onEnter += new fsm.State.TransitionEventHandler(EnterSelectCharState);
        _selectChar.onExit += new fsm.State.TransitionEventHandler(ExitSelectCharState);
        _selectChar.onAction += new fsm.State.OnActionHandler(UpdateSelectCharState);

        fsm.State _createChar = new fsm.State("createChar", stateMachine);
        _createChar.onEnter += new fsm.State.TransitionEventHandler(EnterCreateCharState);
        _createChar.onExit += new fsm.State.TransitionEventHandler(ExitCreateCharState);
        _createChar.onAction += new fsm.State.OnActionHandler(UpdateCreateCharState);

        fsm.State _initCity = new fsm.State("enterCity", stateMachine);
        _initCity.onEnter += new fsm.State.TransitionEventHandler(EnterInitCityState);
        _initCity.onExit += new fsm.State.TransitionEventHandler(ExitInitCityState);
        _initCity.onAction += new fsm.State.OnActionHandler(UpdateInitCityState);
        

        fsm.State _runCity = new fsm.State("runCity", stateMachine);
        _runCity.onEnter += new fsm.State.TransitionEventHandler(EnterRunCityState);
        _runCity.onExit += new fsm.State.TransitionEventHandler(ExitRunCityState);
        _runCity.onAction += new fsm.State.OnActionHandler(UpdateRunCityState);

        fsm.State _initDungeon = new fsm.State("enterDungeon", stateMachine);
        _initDungeon.onEnter += new fsm.State.TransitionEventHandler(EnterInitDungeonState);
        _initDungeon.onExit += new fsm.State.TransitionEventHandler(ExitInitDungeonState);
        _initDungeon.onAction += new fsm.State.OnActionHandler(UpdateInitDungeonState);

        fsm.State _runDungeon= new fsm.State("runDungeon", stateMachine);
        _runDungeon.onEnter += new fsm.State.TransitionEventHandler(EnterRunDungeonState);
        _runDungeon.onExit += new fsm.State.TransitionEventHandler(ExitRunDungeonState);
        _runDungeon.onAction += new fsm.State.OnActionHandler(UpdateRunDungeonState);

        // Allowed paths: awake to updateAsset or initConfig, updateAsset to initConfig, initConfig
        // to login, then login, waitConnect, select and create character lead to each other and to
        // the city or dungeon init states, each init state to its run state, and run states back
        // to init, login, waitConnect or (city) select and updateAsset.
        _awake.Add<fsm.EventTransition>(_updateAsset, (int)EventType.UPDATEASSET);
        _awake.Add<fsm.EventTransition>(_initConfig, (int)EventType.INIT_CONFIG);
        _updateAsset.Add<fsm.EventTransition>(_initConfig, (int)EventType.INIT_CONFIG);
        _initConfig.Add<fsm.EventTransition>(_login, (int)EventType.LOGIN);

        _login.Add<fsm.EventTransition>(_selectChar, (int)EventType.SELECTCHAR);
        _login.Add<fsm.EventTransition>(_createChar, (int)EventType.CREATCHAR);
        _login.Add<fsm.EventTransition>(_waitConnect, (int)EventType.WAIT_CONNECT);
        _waitConnect.Add<fsm.EventTransition>(_login, (int)EventType.LOGIN);
        _waitConnect.Add<fsm.EventTransition>(_selectChar, (int)EventType.SELECTCHAR);
        _waitConnect.Add<fsm.EventTransition>(_createChar, (int)EventType.CREATCHAR);
        _waitConnect.Add<fsm.EventTransition>(_initCity, (int)EventType.ENTER_CITY);
        _waitConnect.Add<fsm.EventTransition>(_initDungeon, (int)EventType.ENTER_DUNGEON);

        _selectChar.Add<fsm.EventTransition>(_initCity, (int)EventType.ENTER_CITY);
        _selectChar.Add<fsm.EventTransition>(_createChar, (int)EventType.CREATCHAR);
        _selectChar.Add<fsm.EventTransition>(_initDungeon, (int)EventType.ENTER_DUNGEON);
        _selectChar.Add<fsm.EventTransition>(_login, (int)EventType.LOGIN);
        _selectChar.Add<fsm.EventTransition>(_waitConnect, (int)EventType.WAIT_CONNECT);

        _createChar.Add<fsm.EventTransition>(_selectChar, (int)EventType.SELECTCHAR);
        _createChar.Add<fsm.EventTransition>(_login, (int)EventType.LOGIN);
        _createChar.Add<fsm.EventTransition>(_initCity, (int)EventType.ENTER_CITY);
        _createChar.Add<fsm.EventTransition>(_initDungeon, (int)EventType.ENTER_DUNGEON);
        _createChar.Add<fsm.EventTransition>(_waitConnect, (int)EventType.WAIT_CONNECT);

        _initCity.Add<fsm.EventTransition>(_runCity, (int)EventType.RUN_CITY);
        _initCity.Add<fsm.EventTransition>(_updateAsset, (int)EventType.UPDATEASSET);
        _runCity.Add<fsm.EventTransition>(_initCity, (int)EventType.ENTER_CITY);
        _runCity.Add<fsm.EventTransition>(_initDungeon, (int)EventType.ENTER_DUNGEON);
        _runCity.Add<fsm.EventTransition>(_login, (int)EventType.LOGIN);
        _runCity.Add<fsm.EventTransition>(_selectChar, (int)EventType.SELECTCHAR);
        _runCity.Add<fsm.EventTransition>(_updateAsset, (int)EventType.UPDATEASSET);
        _runCity.Add<fsm.EventTransition>(_waitConnect, (int)EventType.WAIT_CONNECT);

        _initDungeon.Add<fsm.EventTransition>(_runDungeon, (int)EventType.RUN_DUNGEON);
        _runDungeon.Add<fsm.EventTransition>(_initCity, (int)EventType.ENTER_CITY);
        _runDungeon.Add<fsm.EventTransition>(_initDungeon, (int)EventType.ENTER_DUNGEON);
        _runDungeon.Add<fsm.EventTransition>(_login, (int)EventType.LOGIN);
        _runDungeon.Add<fsm.EventTransition>(_waitConnect, (int)EventType.WAIT_CONNECT);

        // Both branches start from awake; the platform difference is handled later in
        // EnterAwakeState by the event it sends.
        if (isPlatform)
        {
            stateMachine.initState = _awake;
        }
        else
        {
            stateMachine.initState = _awake;
        }
    }

    /// <summary>
    /// Sends AWAKE, though no transition in InitStateMachine is registered for that event.
    /// </summary>
    public void GoAwake()
    {
        stateMachine.Send((int)EventType.AWAKE);
    }

    /// <summary>
    /// Uses Component.Destroy, which Unity defers to the end of the frame, so the old stage may
    /// still be attached briefly while UpdateAssetStage is added beside it.
    /// </summary>
    protected virtual void EnterUpdateAssetState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        Component.Destroy(stageObj.GetComponent<GameStage>());
        curGameStage = stageObj.AddComponent<UpdateAssetStage>() as GameStage;
    }

    /// <summary>
    /// Destroys the stage immediately and clears curGameStage, so whatever state follows must
    /// create its own stage.
    /// </summary>
    protected virtual void ExitUpdateAssetState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        curGameStage.UnRegistAll();
        GameObject.DestroyImmediate(curGameStage, true);
        curGameStage = null;
    }

    protected virtual void UpdateAssetState(fsm.State _curState)
    {
       
    }

    /// <summary>
    /// SDK callback by method name; "Fail" or an empty string marks failure, and a later successful
    /// call does not clear sdkMd5UrlFailed here.
    /// </summary>
    public void OnMd5UrlInited(string result)
    {
        hasSDKMd5UrlInited = true;

        if (result == "Fail" || result == string.Empty)
        {
            sdkMd5UrlFailed = true;
        }
    }

    /// <summary>
    /// Bootstrap: caps frame rate, clears cached bundles, creates the Stage and AssetLoad objects
    /// and the core managers, checks that camera and UI managers are on this GameObject, then sends
    /// INIT_CONFIG on platform builds or UPDATEASSET otherwise.
    /// </summary>
    protected virtual void EnterAwakeState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        if(!isDevelopmentPattern)
        {
            // Outside development mode the game runs at 30 fps, which the periodic GC in the run
            // states relies on for its timing.
            Application.targetFrameRate = 30;
        }

        // 清除所有缓存包，切换shader和texture所需
        Caching.CleanCache();

        LayerMng.Init();

        // Guarded by null because stageObj is static and survives; the AssetLoad object below has
        // no such guard and is created on each entry.
        if (stageObj == null)
        {
            stageObj = new GameObject();
            stageObj.transform.parent = transform;
            stageObj.transform.localPosition = Vector3.zero;
            stageObj.name = "Stage";
        }

        GameObject assetObj = new GameObject();
        assetObj.transform.parent = transform;
        assetObj.transform.localPosition = Vector3.zero;
        assetObj.name = "AssetLoad";

        AssetMng assetMng = assetObj.AddComponent<AssetMng>();
        assetMng.Init();

        // systemSettingMng is kept if present, while soundMng and timeMng below are replaced on
        // every entry into awake.
        if (systemSettingMng == null)
        {
            systemSettingMng = SystemSettingMng.CreateNew();
        }

        soundMng = SoundMng.CreateNew();

        timeMng = TimeMng.CreateNew();

        // Keeps this object and its children, including Stage and AssetLoad, alive across scene
        // loads.
        DontDestroyOnLoad(gameObject);


        if (netMsgMng == null)
        {
            netMsgMng = NetMsgMng.CreateNew("192.168.1.185", 8000);
        }

        // CameraMng and UIMng must already be components on this GameObject; they are only looked
        // up here and a missing one is just logged, while Spawner is added if absent.
        cameraMng = gameObject.GetComponent<CameraMng>() as CameraMng;
        if (cameraMng == null)
        {
            Debug.LogError("can't find cameraMng, please check it!");
        }

        uIMng = gameObject.GetComponent<UIMng>() as UIMng;
        if (uIMng == null)
        {
            Debug.LogError("can't find uiMng, please check it!");
        }

        spawner = gameObject.GetComponent<Spawner>();
        if (spawner == null)
        {
            spawner = gameObject.AddComponent<Spawner>();
        }

        if (loginMng == null)
        {
            loginMng = LoginMng.CreateNew();
        }

        if (loginNoticeMng == null)
        {
            loginNoticeMng = LoginNoticeMng.CreateNew();
        }

        if (abilityMng == null)
        {
            abilityMng = AbilityMng.CreateNew();
        }

        if (messageMng == null)
        {
            messageMng = MessageInstanceMng.CreateNew();
        }

        if (previewManager == null)
        {
            previewManager = PreviewManager.CreateNew();
        }

        if (msgLoackingMng == null)
        {
            msgLoackingMng = MsgLoackingMng.CreateNew();
        }

        if (limboMng == null)
        {
            limboMng = LimboMng.CreateNew();
        }



        if (sevenTargetMng == null)
        {
            sevenTargetMng = SevenTargetMng.CreateNew();
        }

        ResgistMsg();

        //优先sdk平台登陆
        if(isPlatform)
        {
            // Platform builds skip the asset update state and go to config loading directly.
            stateMachine.Send((int)EventType.INIT_CONFIG);
        }
        else
        {
            stateMachine.Send((int)EventType.UPDATEASSET);
        }

        //禁止自动关掉屏幕
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // FPS sampling starts immediately and repeats every second, only when automatic quality
        // setting is off, matching the frame counter in Update.
        if (!SystemSettingMng.HasAutoSetQuality)
        {
            InvokeRepeating("UpdateFPS", 0.0f, 1.0f);
        }

        // This waiting window stays up until ExitInitConfigState releases it.
        uIMng.GenGUI(GUIType.WAITLOADINGWND, true);
    }

    /// <summary>
    /// Captures the quality chosen at start-up before login overrides it, so select and create
    /// character can restore it later.
    /// </summary>
    protected virtual void ExitAwakeState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        originQaulity = systemSettingMng.CurRendererQuality;
    }

    protected virtual void UpdateAwakeState(fsm.State _curState)
    {

    }

    /// <summary>
    /// Loads all config tables and shows the message GUI; leaving the state depends on
    /// UpdateInitConfigState, not on this method returning.
    /// </summary>
    protected virtual void EnterInitConfigState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        InitConfigTable();

        uIMng.GenGUI(GUIType.MESSAGE, true);

        ResgistMsg();
    }

    /// <summary>
    /// Releases the waiting window generated at the end of EnterAwakeState.
    /// </summary>
    protected virtual void ExitInitConfigState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        uIMng.ReleaseGUI(GUIType.WAITLOADINGWND);
    }

    /// <summary>
    /// Polled each frame; once ConfigMng reports no pending loads, LOGIN is sent, so any table
    /// still loading holds the game here.
    /// </summary>
    protected virtual void UpdateInitConfigState(fsm.State _curState)
    {
        if (ConfigMng.Instance.Pendings == 0)
        {
            stateMachine.Send((int)EventType.LOGIN);
        }
    }

    /// <summary>
    /// Unloads unused assets first, then asks ConfigMng to build each reference table one after
    /// another; the calls share the ConfigMng singleton and take no arguments.
    /// </summary>
    protected void InitConfigTable()
    {
		//释放无用的内存
        Resources.UnloadUnusedAssets();

        ConfigMng configMng = ConfigMng.Instance;

        configMng.InitLimboTriggerRefTable();
        configMng.InitLimboRefTable();

        configMng.InitArrowRefTable();

        configMng.InitPlayerConfigRefTable();
        configMng.InitPlayerExpRefTable();

        configMng.InitSceneRefTable();//从..._scene建表
        configMng.InitSceneItemRefTable();
        configMng.InitSceneItemDisRefTable();
		
		//界面等级解锁表
		configMng.InitUILevelConfigRefTable();

		//魔焰表 相关
		configMng.InitDiamondRefTable();
		configMng.InitDiamondExpRefTable();
		configMng.InitDiamondIconRefTable();

        configMng.InitUseLimitRefTable();

        configMng.InitEquipmentRefTable();
        configMng.InitEquipmentExchangeRefTable();
        configMng.InitEquipmentMakeRefTable();
        configMng.InitSceneNPCRefTable();

        configMng.InitNPCActionRefTable();
        configMng.InitNPCAIRefTable();
        configMng.InitNPCTypeRefTable();

        configMng.InitFlyPointRefTable();
        configMng.InitImproveRefTable();

		//配表ID资源引用
        configMng.InitSkillMainRefTable();
        configMng.InitSkillRuneRefTable();
        configMng.InitSkillMainLvRefTable();
        configMng.InitStarLevelRefTable();
        configMng.InitSkillPerformanceRefTable();
        configMng.InitSkillBuffRefTable();
        configMng.InitSkillLvDataRefTable();

        configMng.InitSysOpenRefTable();
        configMng.InitLargeMapRefTable();
        configMng.InitSourceRefTable();

        configMng.InitMonsterTable();
        configMng.InitMonsterDistributionRef();
        configMng.InitRelationRefTable();
        configMng.InitRankElementRefTable();

		//遗迹管理表
		configMng.InitRelicRefTable();

        configMng.InitRelicRecoveredRef();
        configMng.InitRelicRecoveredLvRef();
        configMng.InitRubbishSwordRef();

        configMng.InitRelicExpRefTable();
		configMng.InitRelicLevelSkillRefTable();

        configMng.InitRechargeRefTable();  //连续充值
        configMng.InitVipRefTable();  //vip充值
        configMng.InitRechargeLoginRefTable();  //登录充值
        configMng.InitRechargeGrowRefTable();  //成长充值
        configMng.InitRechargeFirstRefTable();  //证书充值
        configMng.InitPassiveSkillRefTable();   //被动技能

        configMng.InitDungeonGroupRefTable();
        configMng.InitTrialsGroupRefTable();
        configMng.InitTrialsDiffRefTable();

        configMng.InitTargetMainRefTable();//七天目标表从..._target建表
        configMng.InitTargetConfigRefTable();
        configMng.InitTextReplaceConfigRefTable();//名称替换建表从..._mysz建表
		
		//珍稀宝库随机概率描述表
		configMng.InitTreasuresActiveRefTable();
		
		configMng.InitCampRefTable();
		
		//创建性别职业表
		configMng.InitCreateSettingRefTable();
		
		//装备进阶合成属性表
		configMng.InitEquipImpRewardRefTable();
		
		//英雄徽章星级属性表
		configMng.InitGSRewardRefTable();
		configMng.InitHeroStarRewardRefTable();
		
		//累计充值奖励表
		configMng.InitRechargeDaysRewardRefTable();
		
		//副本表
		configMng.InitDungeonRefTable();
		//章节表
		configMng.InitChapterRefTable();

		//开服表
		configMng.InitCarnivalLevelRefTable();
		configMng.InitCarnivalWarfareRefTable();
		configMng.InitCarnivalHeroRefTable();
		configMng.InitCarnivalGsRefTable();

		//工会
		configMng.InitGuildDungeonRefTable();
		configMng.InitGuildFunctionRefTable();
		configMng.InitGuildRankRefTable();
		configMng.InitGuildRedBoxRefTable();
		
		//界面翻译表
		configMng.InitUILabelTranslationRefTable();

		//物品自镶嵌表
		configMng.InitRandPropRefTable();
        configMng.InitTaskConfigTable();

        configMng.InitTrapRefTable();
        configMng.InitTitleRefTable();

        configMng.InitNewguideRefTable();
        configMng.InitNameRefTable();
        configMng.InitBubbleRefTable();

        configMng.InitEntourageRefTable();
        configMng.InitEntourageAwakenRefTable();
        configMng.InitEntourageFightStarRefTable();
        configMng.InitEntourageExpRefTable();
        configMng.InitEntourageTalkRefTable();

        configMng.InitAttributeTypeRefTable();
        configMng.InitParaRefTable();

		//碎片配置表
		configMng.InitDebrisRefTable();
		//服务器通知客户端消息表
		configMng.InitServerMSGRefTable();

		//英雄精灵
		configMng.InitPetRefTable();
		configMng.InitPetLvRefTable();

		//商店单元表
		configMng.InitStoreCellRefTable();
		//商店表
		configMng.InitMallRefTable();

		//工会相关表
		configMng.InitNPCRefTable();
        configMng.InitGuildPowerRefTable();
		configMng.InitGuildPersonRefTable();
		configMng.InittGuildBlessingRefTable();
		configMng.InitGuildTecExpRefTable();
		configMng.InitGuildTecRefTable();

        configMng.InitTipsRefTable();

		//坐骑配表
		configMng.InitMountRefTable();
		configMng.InitGuildDonateRefTable();
		configMng.InitGuildDungeonRefTable();
		configMng.InitGuildDropContentRefTable();

		//坐骑装备界面
		configMng.InitMountEqRefTable();
		configMng.InitMountIllusionRefTable();

		//公会威望
		configMng.InitGuildLevRefTable();
		//时装
		configMng.InitCosmeticRefTable();
		//羁绊表
		configMng.InitFettersRefTable();
		configMng.InitFettersLvRefTable();
		//lianjie
		configMng.InitSoulLinkRefTable();

		//竞技奖励表
		configMng.InitArenaRewardRefTable();

		//世界boss表
		configMng.InitPrivateBossRefTable();

		//WarFightGuide副本引导表
		configMng.InitWarFightGuideRefTable();

		//活动小秘书表
		configMng.InitActivitiesRefTable();

		//活动小秘书活动表
		configMng.InitActRewardsRefTable();

		//签到表
		configMng.InitSignsRefTable();
		//限时任务
		configMng.InitLimitTaskRefTable();

		//邮件表
		configMng.InitMailRefTable();
		configMng.InitDailyRewardRefTable();
		configMng.InitLevelRewardRefTable();

		//宝箱开启表
		configMng.InitDrawRefTable();
		//挖宝
		configMng.InitArcheologyPointRefTable();
		configMng.InitArcheologyEnemyRefTable();

		//英雄挑战表
		configMng.IniHerosChallengeRefTable();

		//在线奖励表
		configMng.InitOnlineRewardRefTable();
		configMng.InitOutlineRewardRefTable();

		configMng.InitArenaSeasonRewardsRefTable(); //竞技赛季奖励
		configMng.InitAchievementRefTable();//成就目标
		configMng.InitAchieveLevelRefTable();//成就奖励
		configMng.InitAchieveTypeRefTable();//成就类型
		configMng.InitBonusTypeRefTable();//成就类型

		//冒险
		configMng.InitAdventureRefTable();
		configMng.InitTruckRefTable();
		configMng.InitDartRefTable();
		configMng.InitBuyGoldRefTable();
		configMng.InitTheResurrectionRefTable();
		
		//系统预览总属性表
		configMng.InitStarPropertyRefTable();
		
		//王城宝箱表
		configMng.InitRoyalBoxRefTable();
		
		//幸运大转盘表
		configMng.InitBigLuckWheelRefTable();

		//脏字表
		configMng.InitBadWordsRefTable();

		//小额赠送表
		configMng.InitGrowthConfigRefTable();
		//成长表
		configMng.InitGrowthTypeRefTable();
		//主城(挂机副本)
		configMng.InitMainCityHangUpRefTable() ;
		//强力熔炉表
		configMng.InitPowerFurnRefTable();
		//强力熔炉强化表
		configMng.InitPowerFurnLevelRefTable();
		//通行证活动表
		configMng.InitPassActivityRefTable() ;
		//通行证奖励表(新号可用)
		configMng.InitPassAchievementRefTable() ;
		//坐骑进阶
		configMng.InitMountAwakenSatrRefTable ();

		//称号升级表
		configMng.InitTitleLevRefTable();

        //总览鼓舞
        configMng.InitSummaryInspireTypeRefTable();

        //剧情奖励配表
        configMng.InitStoryRewardRefTable();

        //神器配表
        configMng.InitArtifactRefTable();
        configMng.InitArtifactTrainRefTable();
        configMng.InitArtifactAwakenRefTable();

        //装备强化升星钻石额外属性
        configMng.InitEquipmentStrengthExtraAttrRefTable();
        configMng.InitEquipmentStarUpExtraAttrRefTable();
        configMng.InitEquipmentDaimondUpExtraAttrRefTable();

        configMng.InitEntourageExchangeRefTable();

		//竞技场所有表
		configMng.InitArenaTaskRefTable();
		configMng.InitArenaEverydayRewardRefTable();
		configMng.InitArenaLimitRewardRefTable();
		configMng.InitArenaShopRefTable();
        
        configMng.InitHeroRuneRefRefTable();
        configMng.InitHeroRuneOpenRefRefTable();
        configMng.InitHeroRuneUpGradeOneRefTable();
        configMng.InitHeroRuneUpGradeTwoRefTable();

        
        //主城玩法
        configMng.InitBuildingUpgradingRefTable() ;
        configMng.InitBuildingUnlockRef();
        configMng.InitHomeHallOfPowerRefTable();
        configMng.InitHomeGoldMineFieldRefTable();
        configMng.InitFarmRefTable() ;
        configMng.InitHomeWarfareCollegeRefTable() ;
        configMng.InitHomewarfareAttributeUpgradeRefTable();
        configMng.InitEntourageCopyRefTable();
        configMng.InitFunctionNoticeRefTable();
        //副本鼓舞表
        configMng.InitDungeonInspireRefTable();
        //限时boss
        configMng.InitTimeLimitBossRefTable();
        //活动通知配表(策划不会修改)
        configMng.InitActivityTextRefTable();
        //世界boss
        configMng.InitWorldBossDungeonRefTable();
        //世界等级表
        configMng.InitWorldLevelRefTable() ;
        configMng.InitWorldLevelMutipleRefTable() ;
        //水晶穿越表
        configMng.InitWaterTravelActivityRefTable() ;
        configMng.InitWaterTravelConstantRefTable() ;
        configMng.InitWaterTravelRewardRefTable() ;

		//设计师音效-播放表
		configMng.InitSoundRefTable() ;
		//转身表
		configMng.InitReincarnationRefTable();
		configMng.InitReincarnationTaskRefTable();

		//天梯竞技场
		configMng.InitStrideArenadanlevelRefTable();
		configMng.InitStrideArenaeverydayRefTable();
		configMng.InitStrideArenadanRefTable();
		configMng.InitStrideArenaWorShipRefTable();

		//公会战
		configMng.InitGuildWarGambleRefTable();
		configMng.InitGuildWarRewardRefTable();
		configMng.InitGuildWarStrategyRefTable();
		configMng.InitGuildWarInispireRefTable();

		//秘境闯关
		configMng.InitMazeGameAffairRefTable();//事件表
		configMng.InitMazeGamePackSackRefTable();//事件背包表
		configMng.InitMazeGameLuckyAwardRefTable();//幸运奖励表
		configMng.InitMazeGameOverAwardRefTable() ;//结束奖励表
		configMng.InitMazeRankRewardRefTable();//排行奖励表


        //远古战场
        configMng.InitSnatchBossRefTable() ;


		//天赋
		configMng.InitTalentConfigRefTable();
		configMng.InitTalentLvRefTable();
		configMng.InitTalentAwakenRefTable();
		configMng.InitTalentDrawRefTable();
		configMng.InitTalentLayerRefTable();

		//精灵
		configMng.InitElementRefTable();
		configMng.InitElementUpgradeRefTable();

		//特惠礼包
		configMng.InitSpecialOfferRefTable();

		//采矿
		configMng.InitBasicsMiningTable();
		configMng.InitRewardMiningTable();

		//头像框
		configMng.InitPlayerHeadIconRefTable();
		configMng.InitHeadSuitTable();
		configMng.InitHeadLvTable();


		//传奇等级
		configMng.InitLegendaryLevelattributeClassRefTable();
		configMng.InitLegendaryLevelattributeRefTable();
		configMng.InitLegendaryLevelLotteryRef();
		configMng.InitLegendaryLevRefTable();
        configMng.InitLegendaryExchangeRefTable();

		//物品兑换
		configMng.InitItemExchangeItemRefTable();

		//物品兑英雄
		configMng.InitItemEntourageChallengeRefTable();

		//远征
		configMng.InitEntourageExpeditionRefTable();

		//诸神降临 相关
		configMng.InitGodInstalledPositionRefTable();
		configMng.InitGodInstalledStageRewardRefTable();
		configMng.InitGodInstalledStrengThenRefTable();
		configMng.InitGodInstalledSuitRefTable();
		configMng.InitGodInstalledArmConfigRefTable();
		configMng.InitGodInstalledillustrationRefTable();
		configMng.InitGodInstalledillustrationSuitRefTable();
		configMng.InitGodInstalledSingleillustrationRefTable();
		configMng.InitGodInstalledDrawPriceRefTable();
		configMng.InitGodInstalledPositionPriceRefTable();
		configMng.InitGodInstalledIconRefTable();
		configMng.InitGodInstalledLotteryRefTable();
	}

    /// <summary>
    /// Frees unused assets and, on platform builds, asks the SDK to log in, naming this GameObject
    /// and the callback method "OnLoginResult".
    /// </summary>
    protected virtual void EnterPlatformLoginState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
		//释放无用的内存
        Resources.UnloadUnusedAssets();

        //send username and pwd to server
        if (isPlatform)
        {
            LanreroSdkManager.Instance.UsrLogin(gameObject.name, "OnLoginResult");
        }
    }

    protected virtual void ExitPlatformLoginState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {

    }

    /// <summary>
    /// Platform login result
    /// </summary>
    private void OnLoginResult(string result)
    {
        // SDK login callback by method name: marks the platform login done and releases the serial
        // id registered in EnterLoginState before parsing the account data.
        HasPlatformLogin = true;

        msgLoackingMng.UpdateSerializeList(platformLoginSeralizeID, false);
        platformLoginSeralizeID = 0;

        // Expects exactly six comma-separated fields in order device id, device number, user id,
        // user name, source id and token; fewer fields throw on indexing, and a comma inside a
        // field shifts every later one.
        string[] _info = result.Split(',');
        string _deviceID = _info[0];
        string _deviceNo = _info[1];
        string _userID   = _info[2];
        string _userName = _info[3];
        string _sourceID = _info[4];
        string _token    = _info[5];
        loginMng.SDKUserName = _userName; //为了切换平台账号

        JsonData _param = new JsonData();
        _param["DeviceID"] = _deviceID;
        _param["DeviceNo"] = _deviceNo;
        _param["UserID"]   = _userID;
        _param["UserName"] = _userName;
        _param["SourceID"] = _sourceID;
        _param["Token"]    = _token;

        // Convert.ToUInt32 throws on a non-numeric or negative source id, so the SDK type must be
        // a plain unsigned number.
        loginMng.SDKType = Convert.ToUInt32(_sourceID);

        // The six fields travel as one JSON object in Login_Name with an empty password; e.g. user
        // id "42" ends up as "UserID":"42" inside that string.
        loginMng.Login_Name = _param.ToJson();
        loginMng.Login_Word = string.Empty;
        loginMng.PlatformUserID = _userID;
    }

    /// <summary>
    /// logout and Login
    /// </summary>
    public void OnSwitchUserResult(string _user)
    {
        // Sets the flag read by EnterLoginState so the next login entry logs the SDK account out
        // instead of logging in, then sends LOGIN.
        isLogOut = true;
        GoPassWord();
    }

    /// <summary>
    /// Entering login resets the platform flag, forces high quality, hides every reconnect-related
    /// window and blacks out the camera before building a fresh LoginStage.
    /// </summary>
    protected virtual void EnterLoginState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        HasPlatformLogin = false;

		systemSettingMng.SetQualitySettings(SystemSettingMng.RendererQuality.HIGHT);

        uIMng.HideGUI(GUIType.AUTO_RECONNECT);
        uIMng.HideGUI(GUIType.RECONNECT);
        uIMng.HideGUI(GUIType.WEAKNETWORK);
        uIMng.HideGUI(GUIType.UPDATEASSET);
        cameraMng.BlackCoverAll(true);

        // curGameStage may be null here, for example after ExitUpdateAssetState, so it is checked
        // before teardown.
        if (curGameStage != null)
        {
            curGameStage.UnRegistAll();
            GameObject.DestroyImmediate(curGameStage, true);
            curGameStage = null;
        }

        curGameStage = stageObj.AddComponent<LoginStage>();
        soundMng.AutoPlayBGM();

        // With isLogOut set by OnSwitchUserResult the SDK account is logged out and the flag
        // cleared; otherwise SDK login starts and reports to OnLoginResult.
        if (isPlatform)
        {
            //logout current account
            if (isLogOut)
            {
                LanreroSdkManager.Instance.UsrLogout1();
                isLogOut = false;
            }
            else
            {
                LanreroSdkManager.Instance.UsrLogin(this.gameObject.name, "OnLoginResult");
            }

            // Registers a new serial id with msgLoackingMng; OnLoginResult removes it, and
            // GoPassWord clears the whole list.
            platformLoginSeralizeID = (int)NetMsgMng.CreateNewSerializeID();
            msgLoackingMng.UpdateSerializeList(platformLoginSeralizeID, true);
        }
    }

    /// <summary>
    /// Going to waitConnect defers hiding the login UI into OnExitWaitConnect so it disappears when
    /// waitConnect exits; any other target hides it now.
    /// </summary>
    protected virtual void ExitLoginState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        if (_to.name != "waitConnect")
        {
            ExitLoginState();
        }
        else
        {
            // 为了和锁屏界面一起隐藏做优化
            OnExitWaitConnect = ExitLoginState;
        }
    }

    /// <summary>
    /// Hides the LOGIN window; shared by the immediate and deferred exit paths.
    /// </summary>
    protected void ExitLoginState()
    {
        uIMng.HideGUI(GUIType.LOGIN);
    }

    /// <summary>
    /// Login keeps pumping network messages and pings while waiting for the server.
    /// </summary>
    protected virtual void UpdateLoginState(fsm.State _curState)
    {
        NetUpdate();
    }

    /// <summary>
    /// One-shot request set by OnSwitchUserResult and consumed by EnterLoginState.
    /// </summary>
    protected bool isLogOut = false;
    protected int platformLoginSeralizeID = 0;

    #region connect Server
    /// <summary>
    /// Starts the connect timer and registers a serial id with msgLoackingMng; the extra true
    /// argument is passed to every call for this id.
    /// </summary>
    protected virtual void EnterWaitConnectState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        hasFail = false;
        enterConnectTime = Time.time;

        connectSerlizedID = (int)NetMsgMng.CreateNewSerializeID();
        msgLoackingMng.UpdateSerializeList(connectSerlizedID, true, true);
    }

    /// <summary>
    /// Releases the connect id and runs any cleanup deferred by the state that led here, clearing
    /// it so it runs once.
    /// </summary>
    protected virtual void ExitWaitConnectState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        msgLoackingMng.UpdateSerializeList(connectSerlizedID, false, true);
        connectSerlizedID = 0;

        if (OnExitWaitConnect != null)
        {
            OnExitWaitConnect();
            OnExitWaitConnect = null;
        }
    }

    /// <summary>
    /// enterConnectTime is Time.time on entering waitConnect, connectWaitTime the seconds allowed,
    /// and hasFail stops the timeout branch from running twice.
    /// </summary>
    protected float enterConnectTime = 0;
    protected float connectWaitTime = 10;
    protected bool hasFail = false;

    protected int connectSerlizedID = 0;
    protected float startConnectTime = 0;

    /// <summary>
    /// Example: entered at 5.0 s with a 10 s limit; at 15.0 s or later the id is released and the
    /// RECONNECT window replaces WEAKNETWORK. On that frame NetUpdate is skipped, on every later
    /// frame it runs again.
    /// </summary>
    protected virtual void UpdateWaitConnectState(fsm.State _curState)
    {
        if (!hasFail && Time.time - enterConnectTime >= connectWaitTime)
        {
            hasFail = true;

            //manual close lock
            msgLoackingMng.UpdateSerializeList(connectSerlizedID, false, true);
            connectSerlizedID = 0;

            uIMng.SwitchToUI(GUIType.RECONNECT);
            uIMng.HideGUI(GUIType.WEAKNETWORK);
        }
        else
        {
            NetUpdate();
        }
    }

    /// <summary>
    /// Holds one deferred exit action from login, select or create character; assigning again
    /// replaces any earlier one.
    /// </summary>
    public System.Action OnExitWaitConnect;


    #region SelectChar State
    /// <summary>
    /// Requires a current stage to unregister; a new SceneMng is created for the
    /// CharacterSelectStage and published through the static sceneMng.
    /// </summary>
    protected void EnterSelectCharState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        curGameStage.UnRegistAll();
        curGameStage = null;
        // GetComponent runs before AddComponent, so it finds the old stage; Destroy is deferred by
        // Unity, so both components coexist until frame end.
        GameObject.Destroy(stageObj.GetComponent<GameStage>());
        curGameStage = stageObj.AddComponent<CharacterSelectStage>() as GameStage;
        curGameStage.sceneMng = SceneMng.CreateNew();

        sceneMng = curGameStage.sceneMng;
    }

    /// <summary>
    /// Going to waitConnect defers the quality restore into OnExitWaitConnect; other targets
    /// restore it at once.
    /// </summary>
    protected void ExitSelectCharState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        if (_to.name != "waitConnect")
        {
            ExitSelectCharState();
        }
        else
        {
            OnExitWaitConnect = ExitSelectCharState;
        }
    }

    protected void ExitSelectCharState()
    {
        systemSettingMng.SetQualitySettings(originQaulity);
    }

    /// <summary>
    /// Select and create character call NetUpdate with false as the argument.
    /// </summary>
    protected void UpdateSelectCharState(fsm.State _curState)
    {
        NetUpdate(false);
    }

    #endregion SelectChar State
    #region CreateChar State
    /// <summary>
    /// Same stage swap as select character, but with a CharacterCreateStage and its own new
    /// SceneMng.
    /// </summary>
    protected void EnterCreateCharState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        curGameStage.UnRegistAll();
        curGameStage = null;
        GameObject.Destroy(stageObj.GetComponent<GameStage>());
        curGameStage = stageObj.AddComponent<CharacterCreateStage>() as GameStage;
        curGameStage.sceneMng = SceneMng.CreateNew();

        sceneMng = curGameStage.sceneMng;
    }

    protected void ExitCreateCharState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        if (_to.name != "waitConnect")
        {
            ExitCreateCharState();
        }
        else
        {
            OnExitWaitConnect = ExitCreateCharState;
        }
    }

    /// <summary>
    /// Restores the start-up quality and stops the create stage if it is still current; the type
    /// check makes this a no-op when curGameStage has already changed type.
    /// </summary>
    protected void ExitCreateCharState()
    {
        systemSettingMng.SetQualitySettings(originQaulity);

        CharacterCreateStage stage = curGameStage as CharacterCreateStage;

        if (stage != null)
        {
            stage.Stop();
        }
    }

    protected void UpdateCreateCharState(fsm.State _curState)
    {
        NetUpdate(false);
    }
    #endregion CreateChar State

    #endregion connectServer

    #region city game

    /// <summary>
    /// Asset loading stops waiting while in this state; reconnect windows are hidden and the
    /// player's target cleared before deciding between resuming the current scene and loading a new
    /// city.
    /// </summary>
    protected virtual void EnterInitCityState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        AssetMng.needWaitInit = false;
        uIMng.HideGUI(GUIType.AUTO_RECONNECT);
        uIMng.HideGUI(GUIType.RECONNECT);
        uIMng.HideGUI(GUIType.WEAKNETWORK);
        if (curMainPlayer != null)
        {
            curMainPlayer.CurTarget = null;
        }

        //重连，并且相同场景
        if (sceneMng != null && curGameStage != null && curGameStage.SceneID == mainPlayerMng.MainPlayerInfo.SceneID && IsReConnecteding)
        {
            // Reconnect into the scene already loaded: the server is told entry succeeded, the
            // play stage leaves reconnect mode, and RUN_CITY is sent without rebuilding anything.
            sceneMng.C2S_EnterSceneSucceed();

            var _cityStage = curGameStage as PlayGameStage;
            if (_cityStage != null)
            {
                _cityStage.ExitReconnect();
            }

            GoRunCity();
        }
        else
        {
            //场景类型相同时，走假的loading界面
            if (mainPlayerMng.CurIsTransSameTypeScene)
            {
                // A move between scenes of the same type shows the lighter fake loading window
                // instead of the full loading UI.
                uIMng.GenGUI(GUIType.FAKE_LOADING, true);
            }
            else
            {
                uIMng.SwitchToUI(GUIType.LOADING);    
            }

            // This branch dereferences curGameStage without a check, so a stage must exist
            // whenever a non-reconnect city load starts.
            curGameStage.UnRegistAll();
            GameObject.DestroyImmediate(curGameStage, true);
            curGameStage = null;
            sceneMng = SceneMng.CreateNew();
            curGameStage = stageObj.AddComponent<CityStage>();
            curGameStage.sceneMng = sceneMng;

            cameraMng.BlackCoverAll(true);
        }
    }

    /// <summary>
    /// Restores asset waiting that EnterInitCityState switched off.
    /// </summary>
    protected virtual void ExitInitCityState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        AssetMng.needWaitInit = true;
    }

    protected virtual void UpdateInitCityState(fsm.State _curState)
    {
        NetUpdate();
    }

    /// <summary>
    /// Background music runs only while in the running state and stops on leaving it.
    /// </summary>
    protected virtual void EnterRunCityState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        soundMng.AutoPlayBGM();
    }

    protected virtual void ExitRunCityState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        soundMng.StopPlayBGM();
    }

    protected virtual void UpdateRunCityState(fsm.State _curState)
    {
        NetUpdate();

        //自动回收
        if (Time.frameCount % 6000 == 0)
        {
            // Forces a collection every 6000 frames; at the 30 fps cap set in awake that is every
            // 200 seconds.
            System.GC.Collect();
        }
    }

    #endregion  city game

    #region  dungeon game

    /// <summary>
    /// Same flow as EnterInitCityState for dungeons, except the fast path also requires the current
    /// stage to be a PlayGameStage.
    /// </summary>
    protected virtual void EnterInitDungeonState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        AssetMng.needWaitInit = false;
        uIMng.HideGUI(GUIType.AUTO_RECONNECT);
        uIMng.HideGUI(GUIType.RECONNECT);
        uIMng.HideGUI(GUIType.WEAKNETWORK);
        if (curMainPlayer != null)
        {
            curMainPlayer.CurTarget = null;
        }

        //重连，并且相同场景
        if (sceneMng != null && curGameStage != null && curGameStage is PlayGameStage && curGameStage.SceneID == mainPlayerMng.MainPlayerInfo.SceneID && IsReConnecteding)
        {
            // Resuming after reconnect into the same dungeon scene: acknowledge the scene and move
            // straight to RUN_DUNGEON.
            sceneMng.C2S_EnterSceneSucceed();

            var _dungeonStage = curGameStage as PlayGameStage;
            if (_dungeonStage != null)
            {
                _dungeonStage.ExitReconnect();
            }

            GoRunDungeon();
        }
        else
        {
            //场景类型相同时，走假的loading界面
            if (mainPlayerMng.CurIsTransSameTypeScene)
            {
                uIMng.GenGUI(GUIType.FAKE_LOADING, true);
            }
            else
            {
                uIMng.SwitchToUI(GUIType.LOADING);    
            }

            curGameStage.UnRegistAll();
            GameObject.DestroyImmediate(curGameStage, true);
            curGameStage = null;
            sceneMng = SceneMng.CreateNew();
            curGameStage = stageObj.AddComponent<DungeonStage>();
            curGameStage.sceneMng = sceneMng;

            cameraMng.BlackCoverAll(true);
        }
        // Runs on both branches, so any voice recording in progress is cut off when a dungeon is
        // entered.
        chatMng.SuddenlyStopRecordVoice() ;
    }

    protected virtual void ExitInitDungeonState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        AssetMng.needWaitInit = true;
    }

    protected virtual void UpdateInitDungeonState(fsm.State _curState)
    {
        NetUpdate();
    }

    protected virtual void EnterRunDungeonState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        soundMng.AutoPlayBGM();        
    }

    protected virtual void ExitRunDungeonState(fsm.State _from, fsm.State _to, fsm.Event _event)
    {
        soundMng.StopPlayBGM();
    }

    /// <summary>
    /// Same loop as the running city state: network pumping plus a forced collection every 6000
    /// frames.
    /// </summary>
    protected virtual void UpdateRunDungeonState(fsm.State _curState)
    {
        NetUpdate();

        //自动回收
        if (Time.frameCount % 6000 == 0)
        {
            System.GC.Collect();
        }
    }

    #endregion  dungeon game

    /// <summary>
    /// Clears every pending serial id before returning to login, so no lock from the previous
    /// session survives.
    /// </summary>
    public void GoPassWord()
    {
        if (msgLoackingMng != null)
        {
            msgLoackingMng.CleanSerializeList();
        }

        stateMachine.Send((int)EventType.LOGIN);
    }

    /// <summary>
    /// Each Go* method only sends its event; whether the state changes depends on the transitions
    /// registered from the current state.
    /// </summary>
    public void GoInitConfig()
    {
        stateMachine.Send((int)EventType.INIT_CONFIG);
    }

    public void GoSelectChar()
    {
        stateMachine.Send((int)EventType.SELECTCHAR);
    }

    public void GoCreatChar()
    {
        stateMachine.Send((int)EventType.CREATCHAR);
    }

    public void GoInitCity()
    {
        stateMachine.Send((int)EventType.ENTER_CITY);
    }

    public void GoRunCity()
    {
        stateMachine.Send((int)EventType.RUN_CITY);
    }

    /// <summary>
    /// 准备进入副本
    /// </summary>
    public void GoInitDungeon()
    {
        Debug.Log ("GoInitDungeon");
        stateMachine.Send((int)EventType.ENTER_DUNGEON);
    }

    /// <summary>
    /// 进入副本
    /// </summary>
    public void GoRunDungeon()
    {
        stateMachine.Send((int)EventType.RUN_DUNGEON);
    }

    public void GotoUpdate()
    {
        stateMachine.Send((int)EventType.UPDATEASSET);
    }

    public void GoWaitConnect()
    {
        stateMachine.Send((int)EventType.WAIT_CONNECT);
    }

    public void GoWaitSdkDownLoad()
    {
        stateMachine.Send((int)EventType.WAITSDK_DOWNLOAD);
    }

    #endregion

    /// <summary>
    /// Returns true when there is no stage or the stage no longer holds an object of that type and
    /// id.
    /// </summary>
    public static bool IsDummyDestroyed(ObjectType _objectType, ulong _id)
    {
        return curGameStage == null || curGameStage.GetObject(_objectType, _id) == null;
    }

    //绘制寻路路劲
    private void OnDrawGizmos()
    {
        // Editor gizmos are drawn only in development mode and only while a stage, its scene
        // manager and the main player manager exist.
        if (!isDevelopmentPattern)
        {
            return;
        }

        if (curGameStage != null && curGameStage.sceneMng != null && mainPlayerMng != null)
        {
            // Sector gizmos are drawn relative to the main player's height; e.g. player at y = 2
            // puts sectors at 2.4 and counts at 2.5, with 0.5 used as the base when there is no
            // player.
            var drawX = 0.5f;
            GameStage.Sector _mainPlayerSector = null;

            if (curMainPlayer != null)
            {
                drawX = curMainPlayer.transform.position.y;
                _mainPlayerSector = curMainPlayer.curSector;

                Gizmos.color = Color.green;
                DrawPath(curMainPlayer.GetMoveFSM());
            }

            Gizmos.color = Color.blue;
            if (showSector)
            {
                curGameStage.DrawSector(drawX + 0.4f );
            }

            if (showSectorObjectCount)
            {
                curGameStage.DrawSectorObjectCountAt(_mainPlayerSector, drawX + 0.5f, 1, 1);
            }
        }
    }

    /// <summary>
    /// Draws a sphere at each path point and a line from the previous one; a null actor or path
    /// draws nothing.
    /// </summary>
    protected void DrawPath(ActorMoveFSM _actor)
    {
        if (_actor == null)
        {
            return;
        }

        if (_actor.path != null)
        {
            Vector3 _prePoint = Vector3.zero;

            // The line starts from the actor's own position only before it has reached its first
            // path point; otherwise the first segment has no line.
            if (_actor.nextPathPoint <= 0)
            {
                _prePoint = _actor.transform.position;
            }

            foreach (var r in _actor.path)
            {
                // Vector3.zero means "no previous point", so a path point exactly at the world
                // origin gets no line to the point after it.
                if (_prePoint != Vector3.zero)
                {
                    Gizmos.DrawLine(_prePoint, r);
                }

                Gizmos.DrawSphere(r, 0.5f);

                _prePoint = r;
            }
        }
    }

    /// <summary>
    /// Platform builds hand exit to the SDK logout; otherwise the app quits and the socket is
    /// closed. Either way the newbie guide is marked for first open.
    /// </summary>
    public void GameExit()
    {
        if (isPlatform)
        {
            LanreroSdkManager.Instance.UsrLogout();
        }
        else
        {
            Application.Quit();
            NetMsgMng.ConectClose();
        }

        if (newbieGuideMng != null)
        {
            newbieGuideMng.FirstOpen = true;
        }
    }

    /// <summary>
    /// Example: paused at 100 s of real time and resumed at 115 s gives 15 s, above 10, so the
    /// socket is closed unless a recharge is in progress. Real time is used because Time.time does
    /// not advance while paused.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            lastPauseTime = Time.realtimeSinceStartup;
        }
        else if (lastPauseTime > 0f && Time.realtimeSinceStartup - lastPauseTime > 10f && !recharging)
        {
            NetMsgMng.ConectClose();
        }
    }

    #region GM debug
    /// <summary>
    /// State of the development overlay: whether the command box or camera editor is open, the
    /// command text, and how many times each command is sent.
    /// </summary>
    protected bool openGodMsg = false;
    protected bool openCameraEditor = false;
    protected string godMsgStr = string.Empty;
    public int GMTimes = 1;

    /// <summary>
    /// Development-only overlay, active only once a main player exists; F2 opens a command box and
    /// F3 a camera editor, each closing the other, and Return closes whichever is open.
    /// </summary>
    private void OnGUI()
    {
        if (!isDevelopmentPattern)
        {
            return;
        }

        if (curMainPlayer == null)
        {
            return;
        }

        // Opening the box pre-fills a sample command and closes the camera editor.
        if (Input.GetKeyUp(KeyCode.F2) && !openGodMsg)
        {
            openGodMsg = true;
            godMsgStr = "additem 1 2";
            openCameraEditor = false;
        }

        if (Input.GetKey(KeyCode.Return) && openGodMsg)
        {
            openGodMsg = false;

            // One fixed string opens the developer names window locally instead of reaching the
            // server.
            if (godMsgStr == "whosyourdaddy")
            {
                uIMng.SwitchToUI(GUIType.DEVOLOPERNAMES);
            }
            else if (godMsgStr.Length > 2)
            {
                // Any other command longer than two characters is sent as a string action message
                // with action 1.
                pt_action_string_d004 msg = new pt_action_string_d004();
                msg.action = 1;
                msg.data = godMsgStr;

                // GMTimes repeats the same message; e.g. 3 sends the command three times in one
                // go.
                for (int i = 0; i < GMTimes; i++)
                {
                    NetMsgMng.SendMsg(msg);
                }
            }
        }

        if (openGodMsg)
        {
            godMsgStr = GUI.TextField(new Rect(Screen.width / 2f - 150f, Screen.height / 2f - 10f, 300f, 20f), godMsgStr);
        }

        if (Input.GetKeyUp(KeyCode.F3) && !openCameraEditor)
        {
            openCameraEditor = true;
            openGodMsg = false;
        }

        if (Input.GetKey(KeyCode.Return) && openCameraEditor)
        {
            openCameraEditor = false;
        }

        // Sliders write straight into the active camera controller: distance 10 to 50, x and y
        // angles -180 to 180.
        if (openCameraEditor)
        {
            GUI.Label(new Rect(Screen.width / 2f - 230f, Screen.height / 2f - 55f, 60f, 20f), "镜头距离:");
            cameraMng.currentCtrl.distance = GUI.HorizontalSlider(new Rect(Screen.width / 2f - 150f, Screen.height / 2f - 50f, 300f, 20f), cameraMng.currentCtrl.distance, 10f, 50f);
            GUI.Label(new Rect(Screen.width / 2f - 230f, Screen.height / 2f - 10f, 60f, 20f), "镜头X:");
            cameraMng.currentCtrl.x = GUI.HorizontalSlider(new Rect(Screen.width / 2f - 150f, Screen.height / 2f - 10f, 300f, 20f), cameraMng.currentCtrl.x, -180f, 180f);
            GUI.Label(new Rect(Screen.width / 2f - 230f, Screen.height / 2f + 35f, 60f, 20f), "镜头Y:");
            cameraMng.currentCtrl.y = GUI.HorizontalSlider(new Rect(Screen.width / 2f - 150f, Screen.height / 2f + 35f, 300f, 20f), cameraMng.currentCtrl.y, -180f, 180f);
        }
    }
    #endregion

    #region connectServer

    /// <summary>
    /// Setter acts only on a change; going connected clears the login manager's
    /// active-disconnection flag, and every change is broadcast through OnConnectStateChange.
    /// </summary>
    public bool IsConnected
    {
        get { return isConnected; }
        protected set 
        {
            if (isConnected != value)
            {
                isConnected = value;

                if (isConnected)
                {
                    if (loginMng != null)
                    {
                        loginMng.IsActiveDisconnection = false;
                    }
                }

                if (OnConnectStateChange != null)
                {
                    OnConnectStateChange(isConnected);    
                }
            }
        }
    }
    bool isConnected = false;

    /// <summary>
    /// Static callback receiving the new connection state; it fires only on changes, not every
    /// frame.
    /// </summary>
    public static System.Action<bool> OnConnectStateChange;

    /// <summary>
    /// True while a reconnect is in progress; the init-city and init-dungeon handlers read it to
    /// reuse an already loaded scene.
    /// </summary>
    public bool IsReConnecteding
    {
        get { return isReConnecteding; }
        set { isReConnecteding = value; }
    }
    protected bool isReConnecteding = false;

    public List<bool> PingListNum
    {
        get
        {
            return pingListNum;
        }
    }
    /// <summary>
    /// One entry per ping started without PingTime being set since; setting PingTime empties it,
    /// and it never grows past pingMaxNum.
    /// </summary>
    private List<bool> pingListNum = new List<bool>();
    protected long pingTime = 10;
    protected long netDelayTime = 10;
    /// <summary>
    /// Setting a ping time clears the unanswered-ping list.
    /// </summary>
    public long PingTime
    {
        get
        {
            return pingTime;
        }
    
        set
        {
            pingTime = value;
            pingListNum.Clear();
        }
    }
    public long NetDelayTime
    {
        get
        {
            return netDelayTime;
        }

        protected set
        {
            netDelayTime = value;
        }
    }

    /// <summary>
    /// Each set counts one more unanswered ping; e.g. on the fifth the socket is closed, and once
    /// fifteen are counted each further set hides WEAKNETWORK and PANELLOADING and, inside a play
    /// stage, shows AUTO_RECONNECT.
    /// </summary>
    public long PingStartTime
    {
        get
        {
            return pingStartTiem;
        }

        set
        {
            pingStartTiem = value;
            if (pingListNum.Count == pingMaxNum)
            {
                uIMng.HideGUI(GUIType.WEAKNETWORK);

                int sceneID = 0;
                PlayGameStage tempPlayState = curGameStage as PlayGameStage;
                if (tempPlayState != null)
                {
                    sceneID = tempPlayState.SceneID;
                    uIMng.SwitchToUI(GUIType.AUTO_RECONNECT);
                }

                uIMng.HideGUI(GUIType.PANELLOADING);
            }
            if (pingListNum.Count < pingMaxNum)
            {
                pingListNum.Add(true);

                if (pingListNum.Count == 5)
                {
                    NetMsgMng.ConectClose();
                }
            }
        }
    }

    /// <summary>
    /// Seconds of accumulated time beyond LastConnectedPing after which NetUpdate pings every 30
    /// frames instead of every 150.
    /// </summary>
    public float pingWarnningTime = 2f;
    /// <summary>
    /// Pumps incoming messages, refreshes IsConnected and, while connected, schedules pings by
    /// frame count and smooths NetDelayTime once a ping has been sent.
    /// </summary>
    protected void NetUpdate(bool _needPing = true)
    {
        MsgHander.Update();

        // Copied every call so the IsConnected setter can detect changes and notify listeners.
        IsConnected = NetCenter.Connected;

        if (IsConnected)
        {
            // While LastConnectedPing is positive, time keeps accumulating; past the warning gap a
            // ping goes out on frames divisible by 30, with the accumulator reset.
            if (NetCenter.LastConnectedPing > 0 )
            {
                curPingNetSendStartTime += Time.deltaTime;

                if (curPingNetSendStartTime - NetCenter.LastConnectedPing > pingWarnningTime)
                {
                    if (Time.frameCount % 30 == 0)
                    {
                        curPingNetSendStartTime = 0;
                        loginMng.C2S_Ping();

                        lastFrameHasPing = true;
                    }
                }
                else if (Time.frameCount % 150 == 0)
                {
                    // Normal cadence: one ping every 150 frames, about 5 seconds at 30 fps.
                    loginMng.C2S_Ping();
                    lastFrameHasPing = true;
                }
            }
            else
            {
                // With LastConnectedPing not positive, any unanswered-ping count is dropped.
                if (PingListNum.Count > 0)
                {
                    PingListNum.Clear();
                }

                if (lastFrameHasPing == true)
                {
                    // Weighted average with four parts old value to one part new; e.g.
                    // NetDelayTime 10 and PingTime 60 give (40 + 60) / 5 = 20, using integer
                    // division on long.
                    NetDelayTime = (NetDelayTime * 4 + PingTime) / 5;
                    lastFrameHasPing = false;
                }
                else if(Time.frameCount % 150 == 0)
                {
                    loginMng.C2S_Ping();
                    lastFrameHasPing = true;
                }

                // Restarts the accumulator so the warning gap is measured afresh once
                // LastConnectedPing becomes positive.
                curPingNetSendStartTime = 0;
            }
        }
    }

    /// <summary>
    /// Seconds accumulated from Time.deltaTime in NetUpdate and compared against
    /// NetCenter.LastConnectedPing plus pingWarnningTime.
    /// </summary>
    private float curPingNetSendStartTime = 0;

    protected bool lastFrameHasPing = false;

    /// <summary>
    /// 平台充值点击返回,商品\n金额\n魔石\n比例
    /// </summary>
    public void GetRechargeFromSDK(string _param)
    {
        // Expects a JSON array whose items have string fields Product_id, Price and Money; each
        // cast to string needs the field to be a JSON string.
        JsonData _data = JsonMapper.ToObject(_param);

        for (int i=0;i<_data.Count ;i++ )
        {
            string tempID = (string)_data[i]["Product_id"];
            string tempPrice = (string)_data[i]["Price"];
            string tempMoney = (string)_data[i]["Money"];

            int tempValue = 0;

            // Example: Product_id "3", Price "6", Money "60" stores RechargeDict[3] = "6|60"; a
            // repeated id overwrites, and a non-numeric id is logged and skipped.
            if (int.TryParse(tempID, out tempValue))
            {
                RechargeDict[tempValue] = tempPrice + "|" + tempMoney;
            }
            else
            {
                Debug.LogError("Json  ID Error!   -- " + tempID);
            }
        }
    }

    protected long pingStartTiem = 0;
    #endregion

    /// <summary>
    /// Unregisters and destroys every entourage GameObject, then empties both the entourage and
    /// position maps together so their keys stay matched.
    /// </summary>
    public static void ClearEntourageObj()
    {
        if (curMainEntourageDic.Count > 0)
        {
            foreach (MainEntourage entourage in curMainEntourageDic.Values)
            {
                entourage.UnRegist();
                if (entourage != null)
                {
                    Destroy(entourage.gameObject);
                }
            }

            curMainEntourageDic.Clear();
            curMainEntourageDicPos.Clear();
        }

    }
}
