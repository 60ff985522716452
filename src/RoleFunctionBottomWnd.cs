/*
 * Drives the bottom strip of the main-screen UI around the current stage. It tracks the kill count
 * toward a boss fight, gates the challenge button on level and combat power, and shows
 * boss-coming, defeat and relive overlays. It also handles dungeon timers, buff, artifact and
 * dead-hero shortcuts, the feature preview, world and time-limited boss windows, and
 * equipment-replace tips. OnEnable runs a full refresh and then subscribes to about twenty
 * GameCenter manager events, and OnDisable removes every one of them. Most state lives in the
 * cached scene and dungeon config and in the kill counter, which FillCustomsInfo and
 * ShowKillMobCount both read to decide what is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class RoleFunctionBottomWnd : MonoBehaviour
{
    /// <summary>
    /// Template for equipment-replace tips; prefabShow clones it as a sibling under the template's
    /// own parent, so the template itself stays where it was placed in the hierarchy.
    /// </summary>
    public GameObject prefab;

    [Header("当前章节信息")]
    public UILabel curChapetrName;

    [Header("界面入口按钮和红点")]
    public GameObject quickBattleButton;

    [Header("挑战boss状态")]
    public GameObject isMaxChapterObj;

    /// <summary>
    /// Shown or hidden through OnBossRefreshDurativeBuff; RefreshAll hides its GameObject whenever
    /// the window is enabled.
    /// </summary>
    public BreakBossSkill breakBossSkill;

    /// <summary>
    /// Defeat banner; ShowDefeat rewinds and replays this tween each time a dungeon fail event
    /// arrives, and HideDefeat or RefreshDungeonInfo hide it.
    /// </summary>
    public TweenPosition defeat;

    public GameObject levAndGsObj;

    public UILabel levAndGsLab;

    public GameObject btnChallengeBoss;

    /// <summary>
    /// Ready-to-challenge prompt; it stays visible through SetChallengeState only while isShowReady
    /// is true, and HideBossComing always turns it off.
    /// </summary>
    public GameObject readyToChallenge;

    /// <summary>
    /// Challenge-in-progress marker; OnClickBossBtn reads its activeSelf to decide whether the
    /// ready prompt may still appear.
    /// </summary>
    public GameObject challenging;

    public GameObject challengEffect;

    public GameObject challengingBoss;

    public GameObject killMobGo;

    public UILabel labKillMobCount;

    public UISprite spKillMobSlider;

    public GameObject bossTag1;

    public GameObject bossTag2;

    public UILabel labCurOffLineExp;

    public UILabel labCurOffLineMoney;

    /// <summary>
    /// Boss-coming banner; ShowBossComing shows it and schedules HideBossComing 3.5 seconds later.
    /// </summary>
    public BossComingItemUi bossComingGo;

    [Header("关卡收益")]
    public GameObject desObj;

    [Header("副本相关")]
    public GameObject BtnCollection;
    public GameObject dungeonTimeCollection;
    public UITimer guildOutTime;
    public UILabel limitBossTimeWarning;
    /// <summary>
    /// Kills needed before the boss can be challenged, set by FillCustomsInfo; it is a float so the
    /// slider fraction in ShowKillMobCount divides without integer truncation.
    /// </summary>
    private float NeedKillCount;
    /// <summary>
    /// Dungeon config of the current scene, cached by FillCustomsInfo; stays null until a non-arena
    /// scene has been filled, which is why several handlers test it before use.
    /// </summary>
    private DungeonRef dungeon;
    /// <summary>
    /// Scene config cached by RefreshDungeonInfo and SetChallengeState; FillCustomsInfo reads its
    /// waveNum, so it must be set before FillCustomsInfo runs.
    /// </summary>
    private SceneRef scene;

    [Header("限时boss副本")]
    public LimitBossChallengeWnd challengeLimitWorldBossWnd;

    [Header("世界副本")]
    public EquipmentReplaceWnd challengeWorldBossWnd;

    public UITimer playerReliveTimer;


    [Header("功能预告")]
    public UISprite functionIcon;

    public GameObject functionNotice;

    public UILabel functionNoticeName;

    public GameObject lockObj;

    public UILabel needDungeon;

    public GameObject noticeRedPoint;

    [Header("英雄快捷复活出战")]
    public UIGrid heroRecoverPoint;

    public MultipleHerosRecoverItem singlePrefab;

    [Header("多倍buff")]
    public CharacterBuffItem buffSinglePrefab;
    /// <summary>
    /// Pool of dead-hero recover items; entries are created on demand and reused, never destroyed
    /// here.
    /// </summary>
    protected List<MultipleHerosRecoverItem> list = new List<MultipleHerosRecoverItem>();
    /// <summary>
    /// Last buff list read by RefreshBuffInfo; OnAddDoubleExpItem searches it, so it reflects the
    /// most recent buff event rather than live state.
    /// </summary>
    protected List<buff_list> curbufflist = new List<buff_list>();
    public UIGrid buffPoint;

    [Header("神器加速购买打开按钮")]
    public ArtifactFastItem artIfactFastPrefab;

    [Header("邮件快捷打开按钮")]
    public UIButton quickOpenEmailBtn;

    public QuickGoSnatchBoss SnatchBoss;

    [Header("超值特价礼包按钮")]
    public UIButton specialofferBtn;

    public GameObject specialofferBtnRed;

    public UITimer specialofferTimeCount;

    /// <summary>
    /// Reads the inventory manager's tip list on each access; RefreshEquipShow uses it to skip
    /// equipment already queued there.
    /// </summary>
    protected List<EquipmentInfo> EquipTip
    {
        get { return GameCenter.inventoryMng.equipTip; }
    }

    protected MainPlayerInfo actorInfo;
    protected ChapterRef chapter;
    /// <summary>
    /// Kills counted in the current NORMAL stage; raised per kill, reset to zero by a boss death or
    /// by ResetSkillMobNum on scene toggle.
    /// </summary>
    protected int curKillCount;
    /// <summary>
    /// Both flags are refreshed on level and power updates and again when the kill target is
    /// reached; FillCustomsInfo reads them to show the button or the requirement panel.
    /// </summary>
    private bool isLevEnoughChallengeBoss;
    private bool isGsEnoughChallengeBoss;
    /// <summary>
    /// Set when the ready prompt is shown by a click or an automatic challenge, so
    /// SetChallengeState leaves the prompt visible; cleared when the boss dies.
    /// </summary>
    protected bool isShowReady = false;

    /// <summary>
    /// Owns every cloned tip object; RefreshEquipShow destroys and clears it, prefabShow appends to
    /// it, and the same list is handed to the tip windows.
    /// </summary>
    protected List<GameObject> equipTipList = new List<GameObject>();

    /// <summary>
    /// Makes WorldBossRelive ignore the first alive notification; it turns false after the first
    /// call whatever the branch taken.
    /// </summary>
    private bool isFirstTimeIn = true;
    /// <summary>
    /// boss击破技能持续时间处理
    /// </summary>
    public void OnBossRefreshDurativeBuff(bool isAdd, float buffTime, SkillBuffRef skillBuffRef)
    {
        // Forwards the add or remove flag, duration and buff config straight to the break-boss
        // skill view.
        breakBossSkill.ChangeShowState(isAdd, buffTime, skillBuffRef);
    }

    /// <summary>
    /// Wires button clicks once per component lifetime; each listener is only attached when its
    /// field is assigned in the inspector.
    /// </summary>
    void Awake()
    {
        // Cached here and again in OnEnable because OnDisable clears it; handlers read Level and
        // FightValue from it.
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;

        if (btnChallengeBoss != null)
        {
            UIEventListener.Get(btnChallengeBoss).onClick = OnClickBossBtn;
        }

        if (quickBattleButton != null)
        {
            UIEventListener.Get(quickBattleButton).onClick = OnClickQuickBattleButton;
        }

        if (functionNotice != null)
        {
            UIEventListener.Get(functionNotice).onClick = OpenFunctionNoticeWnd;
        }

        if (quickOpenEmailBtn != null)
        {
            UIEventListener.Get(quickOpenEmailBtn.gameObject).onClick = OpenEMailWnd;
        }

        if (specialofferBtn != null)
        {
            UIEventListener.Get(specialofferBtn.gameObject).onClick = OpenSpecialofferBtnWnd;
        }
    }

    /// <summary>
    /// Refreshes every section first and only then subscribes, so the initial state comes from
    /// direct reads and later changes arrive through events.
    /// </summary>
    void OnEnable()
    {
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        // Artifact shortcut starts hidden and the buff grid is re-laid out; FillCustomsInfo shows
        // it again once the dungeon id exceeds 10.
        if (artIfactFastPrefab != null)
        {
            artIfactFastPrefab.gameObject.SetActive(false);
            if (buffPoint != null)
            {
                buffPoint.Reposition();
            }
        }
        // Asks the server for offline reward info; the reply is handled outside this class.
        GameCenter.eioMng.C2S_AskOffLineRewardInfo();
        SetSysOpenFun();
        RefreshLimitBossInfo();
        RefreshAll();
        RefreshArtiFactFaseInfo();
        // Every handler added from here on is removed with the same delegate in OnDisable, so
        // repeated enable and disable cycles do not stack handlers.
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;
        GameCenter.sceneMng.OnBossComingEvent += ShowBossComing;
        GameCenter.abilityMng.OnMonsterDeadFromMainPlayer += ShowKillMobCount;
        GameCenter.settlementMng.OnDungeonFailUpdate += ShowDefeat;
        GameCenter.mainPlayerMng.UpdateRedPointFun += OnUpdateRedPoint;
        GameCenter.sceneMng.SceneStateChange += RefreshDungeonInfo;
        GameCenter.storyRewardMng.OnFunctionUpdate += RefreshFunctionNotice;
        GameCenter.inventoryMng.OnEquipmentUpdate += RefreshEquipShow;
        GameCenter.inventoryMng.OnDoubleExpAddItem += OnAddDoubleExpItem;
        GameCenter.abilityMng.OnBossRefreshDurativeBuff += OnBossRefreshDurativeBuff;
        GameCenter.sceneMng.OnChangeSceneSelectToggle += ResetSkillMobNum;
        GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;
        GameCenter.buffTimeMng.OntBuffTimeInfoEvent += RefreshBuffInfo;
        GameCenter.rebornMng.OnGetReliveTimeUpdate += RefreshPlayerReliveTime;
        GameCenter.artifactMng.OnArtifactFastEvent += RefreshArtiFactFaseInfo;
        GameCenter.bossTimeLimitMng.OnLimitBossActiveOpenEvent += RefreshLimitBossInfo;
        GameCenter.newentourageMng.OnEntourageDeadRecoverEvent += RefreshEntourageDeadRecover;
        GameCenter.worldBossDungeonMng.OnMostLevBossAliveUpdate += WorldBossRelive;
        GameCenter.dungeonMng.OnDungeonTimeUpdate += ShowOutTime;
        GameCenter.bossTimeLimitMng.OnGetSBossInfoRedUpdate += OnSBossUpdate;

        GameCenter.goblinTreasureMng.OnSpecialofferEvent += SetSpecialofferBtnActive;
    }
    
    void OnDisable()
    {
        // Clears the cached player info; the unsubscriptions below mirror OnEnable one for one.
        actorInfo = null;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
        GameCenter.sceneMng.OnBossComingEvent -= ShowBossComing;
        GameCenter.abilityMng.OnMonsterDeadFromMainPlayer -= ShowKillMobCount;
        GameCenter.settlementMng.OnDungeonFailUpdate -= ShowDefeat;
        GameCenter.mainPlayerMng.UpdateRedPointFun -= OnUpdateRedPoint;
        GameCenter.sceneMng.SceneStateChange -= RefreshDungeonInfo;
        GameCenter.inventoryMng.OnEquipmentUpdate -= RefreshEquipShow;
        GameCenter.storyRewardMng.OnFunctionUpdate -= RefreshFunctionNotice;
        GameCenter.abilityMng.OnBossRefreshDurativeBuff -= OnBossRefreshDurativeBuff;
        GameCenter.sceneMng.OnChangeSceneSelectToggle -= ResetSkillMobNum;
        GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;
        GameCenter.buffTimeMng.OntBuffTimeInfoEvent -= RefreshBuffInfo;
        GameCenter.rebornMng.OnGetReliveTimeUpdate -= RefreshPlayerReliveTime;
        GameCenter.inventoryMng.OnDoubleExpAddItem -= OnAddDoubleExpItem;
        GameCenter.artifactMng.OnArtifactFastEvent -= RefreshArtiFactFaseInfo;
        GameCenter.bossTimeLimitMng.OnLimitBossActiveOpenEvent -= RefreshLimitBossInfo;
        GameCenter.newentourageMng.OnEntourageDeadRecoverEvent -= RefreshEntourageDeadRecover;
        GameCenter.worldBossDungeonMng.OnMostLevBossAliveUpdate -= WorldBossRelive;
        GameCenter.dungeonMng.OnDungeonTimeUpdate -= ShowOutTime;
        GameCenter.bossTimeLimitMng.OnGetSBossInfoRedUpdate -= OnSBossUpdate;

        GameCenter.goblinTreasureMng.OnSpecialofferEvent -= SetSpecialofferBtnActive;
    }

    /// <summary>
    /// Shows the special-offer button only when offer info exists and has_package equals 1, then
    /// restarts its countdown and red point from that info.
    /// </summary>
    void SetSpecialofferBtnActive()
    {
        if (specialofferBtn != null)
        {
            specialofferBtn.gameObject.SetActive(
                GameCenter.goblinTreasureMng.CurSpecialofferInfo != null
                && GameCenter.goblinTreasureMng.CurSpecialofferInfo.has_package == 1);
        }
        if (GameCenter.goblinTreasureMng.CurSpecialofferInfo != null
            && specialofferTimeCount != null)
        {
            // Interval timer runs end_time minus current server time; for example end_time 5000
            // and CurTime 4700 give a 300 countdown.
            specialofferTimeCount.StartIntervalTimer((int)GameCenter.goblinTreasureMng.CurSpecialofferInfo.end_time - GameCenter.mainPlayerMng.CurTime);
            // On expiry the button is hidden and fresh offer info is requested, which is expected
            // to raise OnSpecialofferEvent and call this method again.
            specialofferTimeCount.onTimeOut = (GameObject x) =>
            {
                specialofferBtn.gameObject.SetActive(false);
                GameCenter.goblinTreasureMng.C2S_AskSpecialofferInfo();
            };

            SpecialOfferRef spcRef =
                ConfigMng.Instance.GetSpecialOfferRefTable((int)GameCenter.goblinTreasureMng.CurSpecialofferInfo.id);
            if (specialofferBtnRed != null
                && spcRef != null)
            {
                // Red point is lit once the offer's num reaches the charge value from its config
                // row; a missing config row leaves the red point as it was.
                specialofferBtnRed.SetActive(GameCenter.goblinTreasureMng.CurSpecialofferInfo.num >= spcRef.charge);
            }
        }
    }

    /// <summary>
    /// Resets every battle overlay to hidden before rebuilding dungeon, buff, challenge,
    /// feature-notice and offer state, so no overlay from a previous scene survives re-enabling.
    /// </summary>
    private void RefreshAll()
    {
        if (dungeonTimeCollection != null)
            dungeonTimeCollection.gameObject.SetActive(false);
        if (limitBossTimeWarning != null)
            limitBossTimeWarning.gameObject.SetActive(false);

        if (bossComingGo != null) bossComingGo.gameObject.SetActive(false);
        if (readyToChallenge != null) readyToChallenge.SetActive(false);
        if (challengingBoss != null) challengingBoss.SetActive(false);
        if (challenging != null) challenging.SetActive(false);
        if (defeat != null) defeat.gameObject.SetActive(false);
        if (spKillMobSlider != null) spKillMobSlider.fillAmount = 0;
        // Uses whatever NeedKillCount was held before; RefreshDungeonInfo just below recomputes it
        // and rewrites this label in FillCustomsInfo.
        if (labKillMobCount != null) labKillMobCount.text = "0/" + NeedKillCount;
        if (btnChallengeBoss != null) btnChallengeBoss.SetActive(false);
        if (levAndGsObj != null) levAndGsObj.SetActive(false);
        if (breakBossSkill != null) breakBossSkill.gameObject.SetActive(false);

        RefreshDungeonInfo(true);
        RefreshBuffInfo();
        SetChallengeState();
        RefreshFunctionNotice();
        SetSpecialofferBtnActive();
    }

    /// <summary>
    /// Hides every pooled item, then grows the pool only when there are more dead heroes than
    /// items; with 3 items and 5 dead heroes, 2 are created and 5 are shown.
    /// </summary>
    protected void RefreshEntourageDeadRecover()
    {
        if (heroRecoverPoint != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < GameCenter.newentourageMng.CurDeadEntourageList.Count; i++)
            {
                if (list.Count <= i)
                {
                    // New items are parented to the grid so RepositionPoint lays them out with the
                    // others.
                    MultipleHerosRecoverItem item = singlePrefab.CreatNew(heroRecoverPoint.transform);
                    list.Add(item);
                }
                list[i].gameObject.SetActive(true);
                // Each item receives a callback that re-lays the grid, so it can repack the row
                // after it changes its own visibility.
                list[i].SetData(GameCenter.newentourageMng.CurDeadEntourageList[i], () => { RepositionPoint(); });
            }
            RepositionPoint();
        }
    }

    /// <summary>
    /// Enables the grid component before calling Reposition so the layout also runs when the grid
    /// had been disabled.
    /// </summary>
    void RepositionPoint()
    {
        if (heroRecoverPoint != null)
        {
            heroRecoverPoint.enabled = true;
            heroRecoverPoint.Reposition();
        }
    }

    /// <summary>
    /// Only the first buff in the list is displayed; an empty or null list passes null so the
    /// single buff item clears itself.
    /// </summary>
    protected void RefreshBuffInfo()
    {
        curbufflist = GameCenter.buffTimeMng.GetBuffList;
        if (buffSinglePrefab != null)
        {
            if (curbufflist != null && curbufflist.Count > 0)
            {
                buffSinglePrefab.SetData(curbufflist[0]);
            }
            else
            {
                buffSinglePrefab.SetData(null);
            }
        }
    }

    //刷新神器快捷使用道具数据
    protected void RefreshArtiFactFaseInfo()
    {
        // Pushes the artifact manager's current speed-up info into the shortcut item whenever an
        // artifact event fires and once on enable.
        artIfactFastPrefab.SetData(GameCenter.artifactMng.CurUseArtifactInfo);
    }

    /// <summary>
    /// Clones the buff item template under buffPoint with zero offset and unit scale and returns
    /// its CharacterBuffItem component.
    /// </summary>
    protected CharacterBuffItem CreateNew()
    {
        GameObject g = Instantiate(buffSinglePrefab.gameObject) as GameObject;
        g.transform.parent = buffPoint.transform;
        g.transform.localPosition = Vector3.zero;
        g.transform.localScale = Vector3.one;
        g.gameObject.SetActive(true);
        return g.GetComponent<CharacterBuffItem>();
    }

    protected void SetSysOpenFun()
    {
        // Newly opened functions only affect the email shortcut here, so this just reruns the red
        // point check.
        OnUpdateRedPoint();
    }

    private void OnUpdateRedPoint()
    {
        // The email shortcut is visible exactly while the Email function tag has a red point.
        if (quickOpenEmailBtn != null)
            quickOpenEmailBtn.gameObject.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Email));
    }

    /// <summary>
    /// Dispatches base-attribute changes of the main player; only the tags listed change this
    /// window, all others are ignored.
    /// </summary>
    private void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        switch (tag)
        {
            case ActorBaseTag.Exp:
                GameCenter.mainPlayerMng.C2S_AskNowTime();//刷新经验条之后，顺带检查时间
                break;
            case ActorBaseTag.Level:
                // Level requirement is only re-evaluated in NORMAL dungeons, where the boss
                // challenge button exists.
                if (dungeon != null && dungeon.dungeonsType == DungeonsType.NORMAL)
                {
                    isLevEnoughChallengeBoss = actorInfo.Level >= dungeon.rankRestriction;
                }
                break;
            case ActorBaseTag.FightValue:
                // This case checks dungeon for null, like the Level case above.
                if (dungeon != null)
                {
                    isGsEnoughChallengeBoss = actorInfo.FightValue >= dungeon.forceLimitation;
                }
                break;
            case ActorBaseTag.DungeonID:
                //检查工会入侵红点
                GameCenter.worldBossDungeonMng.UpdateDungeonId();
                GameCenter.dungeonMng.DungeonRedPoint();
                GameCenter.inventoryMng.GoldRedPoint();
                break;
            case ActorBaseTag.ChallengeBossState:
                // A change of the auto boss challenge setting re-applies the manual challenge
                // layout.
                SetChallengeState();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Does nothing when the state flag is false; a true state re-reads the scene and routes
    /// arena-type scenes away from the stage HUD.
    /// </summary>
    public void RefreshDungeonInfo(bool _state)
    {
        if (_state)
        {
            // Buff grid is hidden only in the global guild battle scene type.
            if (GameCenter.curGameStage.SceneType == SceneType.GLOBALGUILDBATTLE)
            {
                buffPoint.gameObject.SetActive(false);
            }
            else
            {
                buffPoint.gameObject.SetActive(true);
            }
            if (defeat != null) defeat.gameObject.SetActive(false);

            // Stores the scene config in the shared field; FillCustomsInfo depends on it for the
            // wave count.
            scene = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
            if (scene.sort == SceneType.ARENA || scene.sort == SceneType.GLOBALARENA
                    || scene.sort == SceneType.COMPLEXARENA || scene.sort == SceneType.MINING_GRAB)
            {
                // In arena, global arena, complex arena and mining-grab scenes the player is
                // forced into auto fight and FillCustomsInfo is skipped, so dungeon and chapter
                // keep their previous values.
                if (GameCenter.curMainPlayer.AttakType != MainPlayer.AttackType.AUTOFIGHT)
                {
                    GameCenter.curMainPlayer.AttakType = MainPlayer.AttackType.AUTOFIGHT;
                }
                if (BtnCollection != null) BtnCollection.SetActive(false);
            }
            else
                FillCustomsInfo();
        }
    }

    /// <summary>
    /// Rebuilds the stage HUD from config: kill target, challenge button, progress bar, chapter
    /// label, boss tags, offline income and the artifact shortcut.
    /// </summary>
    private void FillCustomsInfo()
    {
        dungeon = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        // Chapter config is looked up by the dungeon id, so the dungeon lookup above must return a
        // row for this scene.
        chapter = ConfigMng.Instance.GetChapterNumRef(dungeon.id);

        // Any relive countdown from a previous scene is hidden; RefreshPlayerReliveTime shows it
        // again when needed.
        if (playerReliveTimer != null) playerReliveTimer.gameObject.SetActive(false);

        // Kill target is the scene's wave count times config parameter 1023's value; for example 3
        // waves and a value of 10 give 30 kills.
        NeedKillCount = scene.waveNum * ConfigMng.Instance.GetParaRef(1023).val;

        if (labKillMobCount != null) labKillMobCount.text = "0/" + NeedKillCount;
        if (spKillMobSlider != null) spKillMobSlider.fillAmount = 0;

        if (btnChallengeBoss != null)
        {
            // Re-enables clicks, since ShowDefeat disables this collider when a dungeon is lost.
            btnChallengeBoss.GetComponent<BoxCollider>().enabled = true;
            // The button shows only in NORMAL dungeons. There it also shows whenever auto boss
            // challenge is off, whatever the kill count, level or power.
            btnChallengeBoss.SetActive(dungeon.dungeonsType == DungeonsType.NORMAL &&
                (curKillCount >= NeedKillCount &&
                isLevEnoughChallengeBoss &&
                isGsEnoughChallengeBoss || !GameCenter.mainPlayerMng.MainPlayerInfo.IsAotoChallengeBoss));
        }

        // Kill progress shows only when dungeonsType equals zero and auto boss challenge is on;
        // otherwise it is hidden.
        if (dungeon.dungeonsType == 0)
        {
            killMobGo.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.IsAotoChallengeBoss);
        }
        else
        {
            killMobGo.SetActive(false);
        }

        // Requests chapter details from the server on every fill; the reply is handled by the
        // chapter manager.
        GameCenter.chapterMng.C2S_AskChapterDetails(ChapterAction.DETAILS);

        if (isMaxChapterObj != null)
        {
            // Shown while the dungeon id is below config parameter 1220's value.
            isMaxChapterObj.SetActive(dungeon.id < ConfigMng.Instance.GetParaRef(1220).val);
        }

        if (BtnCollection != null) BtnCollection.SetActive(dungeon.dungeonsType == DungeonsType.NORMAL);
        if (challenging != null) challenging.SetActive(false);
        if (quickBattleButton != null) quickBattleButton.SetActive(dungeon.dungeonsType == DungeonsType.NORMAL);

        // Requirement panel shows in NORMAL stages once the kill target is met but level or power
        // falls short; with 30 of 30 kills and enough level but low power it is shown.
        if (levAndGsObj != null) levAndGsObj.SetActive((dungeon.dungeonsType == DungeonsType.NORMAL) && curKillCount >= NeedKillCount && !(isLevEnoughChallengeBoss && isGsEnoughChallengeBoss));

        if (curChapetrName != null && dungeon != null)
        {
            // The chapter label displays the numeric dungeon id.
            curChapetrName.text = dungeon.id.ToString();
        }

        // Every fifth dungeon counts as a small boss and every tenth as a big boss; id 15 shows
        // bossTag1, id 20 shows only bossTag2, id 17 shows neither.
        bool isSmallBoss = (GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID % 5) == 0;

        bool isBigBoss = (GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID % 10) == 0;

        if (bossTag2 != null) bossTag2.gameObject.SetActive(isBigBoss);
        if (bossTag1 != null)
        {
            if (isBigBoss == false)
            {
                bossTag1.gameObject.SetActive(isSmallBoss);
            }
            else
            {
                bossTag1.gameObject.SetActive(false);
            }
        }

        if (labCurOffLineExp != null)
        {
            // Displayed experience is the offline reward times the drop multiplier, while the
            // branch below tests the raw offline reward.
            float expInt = dungeon.offLineExpReward * dungeon.dropmulti;

            // Text row 114 shows the plain value and row 115 the value divided by 1000 with one
            // decimal, substituted for the #0# placeholder.
            if (dungeon.offLineExpReward < 1000)
            {
                TextReplaceConfigRef expRef = ConfigMng.Instance.GetTextReplaceConfigRef(114);
                labCurOffLineExp.text = expRef.textReplace.Replace("#0#", expInt.ToString());
            }
            else
            {
                TextReplaceConfigRef expRef = ConfigMng.Instance.GetTextReplaceConfigRef(115);
                labCurOffLineExp.text = expRef.textReplace.Replace("#0#", (expInt / 1000f).ToString("f1"));
            }
        }

        if (labCurOffLineMoney != null)
        {
            // Money tests the multiplied value; offLineMoneyReward 1250 with dropmulti 2 gives
            // 2500, which becomes "2.5" in text row 115.
            float moneyInt = dungeon.offLineMoneyReward * dungeon.dropmulti;
            if (moneyInt < 1000)
            {
                TextReplaceConfigRef moneyRef = ConfigMng.Instance.GetTextReplaceConfigRef(114);
                labCurOffLineMoney.text = moneyRef.textReplace.Replace("#0#", moneyInt.ToString());
            }
            else
            {
                TextReplaceConfigRef moneyRef = ConfigMng.Instance.GetTextReplaceConfigRef(115);
                labCurOffLineMoney.text = moneyRef.textReplace.Replace("#0#", (moneyInt / 1000f).ToString("f1"));
            }
        }

        if (artIfactFastPrefab != null)
        {
            // Artifact shortcut is shown only past dungeon id 10, and the buff grid is re-laid out
            // because the shortcut's visibility changes.
            artIfactFastPrefab.gameObject.SetActive(dungeon.id > 10);
            if (buffPoint != null)
            {
                buffPoint.Reposition();
            }
        }
    }

    /// <summary>
    /// Hides the dungeon timer and warning first, then shows a countdown only in non-NORMAL
    /// dungeons that report a positive remaining time.
    /// </summary>
    protected void ShowOutTime()
    {
        if (dungeonTimeCollection != null)
            dungeonTimeCollection.gameObject.SetActive(false);
        if (limitBossTimeWarning != null)
            limitBossTimeWarning.gameObject.SetActive(false);
        if (dungeon != null && dungeon.dungeonsType != DungeonsType.NORMAL)
        {
            if (dungeonTimeCollection != null)
                dungeonTimeCollection.gameObject.SetActive(GameCenter.dungeonMng.DungeonTime > 0);
            if (guildOutTime != null)
                guildOutTime.gameObject.SetActive(GameCenter.dungeonMng.DungeonTime > 0);

            if (GameCenter.dungeonMng.DungeonTime > 0)
            {
                int time = 0;
                if (dungeon.dungeonsType == DungeonsType.LIMITBOSS)
                {
                    // Time-limited boss dungeons end their countdown 6 earlier than the reported
                    // time; a DungeonTime of 120 yields a 114 countdown.
                    time = GameCenter.dungeonMng.DungeonTime - 6;
                }
                else
                {
                    time = GameCenter.dungeonMng.DungeonTime;
                }

                // StartTimer takes an absolute end point, so the remaining time is added to the
                // seconds elapsed since startup.
                guildOutTime.StartTimer(time + (int)Time.realtimeSinceStartup);
                // On timeout a time-limited boss dungeon shows its warning label, and the
                // countdown itself is hidden in every dungeon type.
                guildOutTime.onTimeOut = (GameObject x) =>
                {
                    if (dungeon.dungeonsType == DungeonsType.LIMITBOSS)
                    {
                        limitBossTimeWarning.gameObject.SetActive(true);
                    }

                    if (guildOutTime != null)
                        guildOutTime.gameObject.SetActive(false);
                };
            }
        }
    }

    /// <summary>
    /// 刷新玩家复活倒计时
    /// </summary>
    /// <param name="_time"></param>
    protected void RefreshPlayerReliveTime(int _time)
    {
        // Relive countdown shows only inside non-NORMAL dungeons and only for a positive time; any
        // other call just hides it.
        if (playerReliveTimer != null)
            playerReliveTimer.gameObject.SetActive(false);
        if (dungeon != null && dungeon.dungeonsType != DungeonsType.NORMAL && _time > 0 && playerReliveTimer != null)
        {
            playerReliveTimer.gameObject.SetActive(true);
            playerReliveTimer.StartIntervalTimer(_time);
            playerReliveTimer.onTimeOut = (GameObject x) =>
            {
                playerReliveTimer.gameObject.SetActive(false);
            };
        }
    }


    protected void RefreshLimitBossInfo()
    {
        int n = 0;
        if (GameCenter.bossTimeLimitMng.GetCurInfo != null)
        {
            n = GameCenter.bossTimeLimitMng.GetCurInfo.GetTimes;
        }
        // Time-limited boss window replaces the world boss window when activity 1 is open, the
        // LimitBoss function is unlocked and at least one attempt remains.
        if (GameCenter.bossTimeLimitMng.GetActiveIsOpen(1) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LimitBoss) && n > 0)
        {
            if (challengeLimitWorldBossWnd != null && challengeWorldBossWnd != null)
            {
                challengeLimitWorldBossWnd.gameObject.SetActive(true);
                challengeWorldBossWnd.gameObject.SetActive(false);
            }
        }
        else
        {
            challengeLimitWorldBossWnd.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Only update type 2 is handled; the snatch-boss panel is refreshed with the count returned
    /// through the out parameter when that boss is alive and MELLEBOSS is open.
    /// </summary>
    private void OnSBossUpdate(int type)
    {
        if (type == 2)
        {
            int n = 0;
            if (GameCenter.bossTimeLimitMng.followBossIsAlive(out n) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MELLEBOSS))
            {
                SnatchBoss.UpdatePanel(n);
            }
        }
    }

    /// <summary>
    /// 监听世界boss是否存活
    /// </summary>
    /// <param name="_info"></param>
    protected void WorldBossRelive(WorldBossDungeonInfo _info)
    {
        // With WorldBoss unlocked, an alive boss refreshes the world boss window only after the
        // first call and only while dungeon info 9 has free entries left; a dead boss clears it.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WorldBoss))
        {
            DungeonInfo dgInfo = GameCenter.dungeonMng.GetDungeonInfoById(9);
            if (_info.IsBossAlive)
            {
                if (challengeWorldBossWnd != null && !isFirstTimeIn)
                {
                    if (dgInfo != null && dgInfo.DGFreeNum > 0)
                    {
                        challengeWorldBossWnd.RefreshBossInfo(_info, equipTipList);
                        // Showing the world boss window hides the time-limited boss window, the
                        // reverse of RefreshLimitBossInfo.
                        challengeLimitWorldBossWnd.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                if (challengeWorldBossWnd != null)
                    challengeWorldBossWnd.RefreshBossInfo(null, null);
            }
        }
        isFirstTimeIn = false;
    }

    /// <summary>
    /// Called on scene toggle so the next stage starts counting kills from zero.
    /// </summary>
    protected void ResetSkillMobNum()
    {
        curKillCount = 0;
    }

    private void ShowKillMobCount(bool _isBossDead)
    {
        // Looks the dungeon up afresh instead of using the cached field, so the counter follows
        // the scene the player is in right now.
        DungeonRef dungeon = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);

        if (dungeon != null && dungeon.dungeonsType == DungeonsType.NORMAL && GameCenter.mainPlayerMng.MainPlayerInfo.IsAotoChallengeBoss)
        {

            // A boss death starts a new count and drops the ready flag; any other kill adds one
            // and reports the new count to the newbie guide.
            if (_isBossDead)
            {
                curKillCount = 0;
                isShowReady = false;
            }
            else
            {
                curKillCount += 1;
                GameCenter.newbieGuideMng.OnKillMonster(curKillCount);
            }

            // Below the target only the progress view is shown; for example 12 of 30 kills gives a
            // slider fill of 0.4.
            if (curKillCount < NeedKillCount)
            {
                if (btnChallengeBoss != null) btnChallengeBoss.SetActive(false);
                if (levAndGsObj != null) levAndGsObj.SetActive(false);
                if (readyToChallenge != null) readyToChallenge.SetActive(false);
                if (challenging != null) challenging.SetActive(false);

                if (killMobGo != null) killMobGo.SetActive(true);
                if (labKillMobCount != null) labKillMobCount.text = curKillCount + "/" + NeedKillCount;
                if (spKillMobSlider != null) spKillMobSlider.fillAmount = curKillCount / NeedKillCount;
            }
            else if (curKillCount == NeedKillCount)
            {
                // Runs only on the kill that exactly hits the target; later kills past the target
                // leave the display unchanged until a boss death resets the count.
                isGsEnoughChallengeBoss = (actorInfo.FightValue >= dungeon.forceLimitation);
                isLevEnoughChallengeBoss = (actorInfo.Level >= dungeon.rankRestriction);

                if (killMobGo != null) killMobGo.SetActive(false);
                if (isLevEnoughChallengeBoss && isGsEnoughChallengeBoss)
                {
                    if (btnChallengeBoss != null) btnChallengeBoss.SetActive(true);
                    if (levAndGsObj != null) levAndGsObj.SetActive(false);
                    // When the dungeon's boss field is 0 the challenge is sent to the server at
                    // once with the ready prompt shown; otherwise the button effect waits for a
                    // manual click.
                    if (dungeon.boss == 0)
                    {
                        if (readyToChallenge != null)
                        {
                            isShowReady = true;
                            readyToChallenge.SetActive(true);
                        }
                        if (challengingBoss != null) challengingBoss.SetActive(true);
                        if (challengEffect != null) challengEffect.SetActive(false);
                        GameCenter.dungeonMng.C2S_ChalengeBoss();
                    }
                    else
                    {
                        if (challengingBoss != null) challengingBoss.SetActive(false);
                        if (challengEffect != null) challengEffect.SetActive(true);
                    }
                }
                else
                {
                    if (levAndGsObj != null) levAndGsObj.SetActive(true);
                    if (btnChallengeBoss != null) btnChallengeBoss.SetActive(false);

                    string forceStr = string.Empty;
                    string levStr = string.Empty;
                    // Requirement text lists only positive limits; forceLimitation 5000 and
                    // rankRestriction 0 show just text row 199 followed by 5000 and a line break.
                    if (dungeon.forceLimitation > 0)
                    {
                        forceStr = ConfigMng.Instance.GetTextReplaceConfigRef(199).textReplace + dungeon.forceLimitation + "\n";
                    }
                    if (dungeon.rankRestriction > 0)
                    {
                        levStr = ConfigMng.Instance.GetTextReplaceConfigRef(200).textReplace + dungeon.rankRestriction;
                    }

                    if (levAndGsLab != null)
                    {
                        levAndGsLab.text = forceStr + levStr;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Re-reads the scene and, outside arena-type scenes with auto boss challenge off, switches to
    /// manual mode: button in NORMAL dungeons, progress hidden and challenge effect on.
    /// </summary>
    protected void SetChallengeState()
    {
        scene = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (scene != null)
        {
            if (scene.sort == SceneType.ARENA || scene.sort == SceneType.GLOBALARENA
                    || scene.sort == SceneType.COMPLEXARENA || scene.sort == SceneType.MINING_GRAB)
            { }
            else
            {
                if (!GameCenter.mainPlayerMng.MainPlayerInfo.IsAotoChallengeBoss)
                {
                    DungeonRef dungeon = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
                    if (dungeon != null)
                    {
                        if (btnChallengeBoss != null) btnChallengeBoss.SetActive(dungeon.dungeonsType == DungeonsType.NORMAL);
                        if (levAndGsObj != null) levAndGsObj.SetActive(false);
                        if (killMobGo != null) killMobGo.SetActive(false);
                        if (challengEffect != null) challengEffect.SetActive(true);
                        if (challengingBoss != null) challengingBoss.SetActive(false);
                        // The ready prompt is hidden only when no challenge was requested, so a
                        // pending challenge keeps its prompt.
                        if (readyToChallenge != null && !isShowReady)
                            readyToChallenge.SetActive(false);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Puts the HUD into boss-fight state and fills the banner from the current dungeon's boss
    /// monster, logging an error when the dungeon or monster row is missing.
    /// </summary>
    protected void ShowBossComing()
    {
        if (btnChallengeBoss != null) btnChallengeBoss.SetActive(true);
        if (challengingBoss != null) challengingBoss.SetActive(true);
        if (levAndGsObj != null) levAndGsObj.SetActive(false);

        if (challengEffect != null) challengEffect.SetActive(false);
        if (bossComingGo != null)
        {
            DungeonRef dungeonClass = ConfigMng.Instance.GetDungeonRef(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID);
            MonsterRef monsterRef = null;
            if (dungeonClass != null)
                monsterRef = ConfigMng.Instance.GetMonsterRef(dungeonClass.boosId);
            if (monsterRef != null)
            {
                bossComingGo.Refresh(monsterRef);
            }
            else
            {
                if (dungeonClass != null)
                {
                    Debug.LogError("怪物表中找不到id为： " + dungeonClass.boosId + "的数据");
                }
                else
                {
                    Debug.LogError("副本表中找不到当前关卡");
                }
            }

            // Cancelling before scheduling means repeated boss-coming events restart the 3.5
            // second window instead of hiding the banner early.
            CancelInvoke("HideBossComing");
            bossComingGo.gameObject.SetActive(true);
            Invoke("HideBossComing", 3.5f);
        }
    }

    /// <summary>
    /// Ends the boss-coming phase by swapping the ready prompt for the challenge-in-progress
    /// marker.
    /// </summary>
    protected void HideBossComing()
    {
        if (bossComingGo != null) bossComingGo.gameObject.SetActive(false);
        if (readyToChallenge != null) readyToChallenge.SetActive(false);
        if (challenging != null) challenging.SetActive(true);
    }


    /// <summary>
    /// Plays the defeat sound and tween, disables the challenge button's collider until
    /// FillCustomsInfo re-enables it, and hides the banner after 2 seconds.
    /// </summary>
    protected void ShowDefeat()
    {
        if (defeat != null)
        {
            // Cancelling first stops an earlier hide from cutting a replayed banner short.
            CancelInvoke("HideDefeat");
            btnChallengeBoss.GetComponent<BoxCollider>().enabled = false;
            GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.RoleDie);
            defeat.gameObject.SetActive(true);
            defeat.ResetToBeginning();
            defeat.PlayForward();
        }
        Invoke("HideDefeat", 2);
    }

    /// <summary>
    /// Scheduled by ShowDefeat; RefreshAll and RefreshDungeonInfo can also hide the banner earlier.
    /// </summary>
    protected void HideDefeat()
    {
        if (defeat != null) defeat.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// 刷新功能预告显示标签状态
    /// </summary>
    protected void RefreshFunctionNotice()
    {
        if (functionNotice != null)
        {
            // The preview entry is hidden in ClearState; OpenState lights the red point and every
            // other state shows the lock.
            functionNotice.SetActive(GameCenter.storyRewardMng.isFunctionNoticeState != (int)FunctionState.ClearState);
        }
        if (GameCenter.storyRewardMng.isFunctionNoticeState != (int)FunctionState.ClearState)
        {
            if (noticeRedPoint != null)
            {
                noticeRedPoint.SetActive(GameCenter.storyRewardMng.isFunctionNoticeState == (int)FunctionState.OpenState);
            }
            if (lockObj != null)
            {
                lockObj.SetActive(GameCenter.storyRewardMng.isFunctionNoticeState != (int)FunctionState.OpenState);
            }

            FunctionNoticeRef curFunctionNoticeRef = GameCenter.storyRewardMng.curFunctionNoticeRef;
            if (curFunctionNoticeRef != null && GameCenter.storyRewardMng.isFunctionNoticeState != (int)FunctionState.ClearState)
            {
                if (functionIcon != null)
                {
                    functionIcon.spriteName = curFunctionNoticeRef.icon;
                }
                if (needDungeon != null)
                {
                    needDungeon.text = curFunctionNoticeRef.needDungeon.ToString();
                }
                if (functionNoticeName != null)
                {
                    functionNoticeName.text = curFunctionNoticeRef.systemName;
                }
            }
        }
    }

    /// <summary>
    /// curCD ends up as the larger of the entourage and fight cooldowns while the entourage
    /// cooldown is still ahead of Time.time; for 50 and 60 at time 40 it becomes 60, otherwise it
    /// keeps its old value.
    /// </summary>
    protected int curCD;
    NewEntourageInfo curNewEntourageInfo;
    protected void SetFigaht()
    {
        curNewEntourageInfo = null;
        if (curNewEntourageInfo == null && GameCenter.newentourageMng.EntourageCD > Time.time)
        {
            if (GameCenter.newentourageMng.EntourageCD > GameCenter.newentourageMng.FightCD)
            {
                curCD = GameCenter.newentourageMng.EntourageCD;
            }
            else
            {
                curCD = GameCenter.newentourageMng.FightCD;
            }
        }
    }

    private void OnClickBossBtn(GameObject go)
    {
        // The ready prompt appears only while the challenge-in-progress marker is hidden, and
        // isShowReady then protects it from SetChallengeState.
        if (readyToChallenge != null && !challenging.activeSelf)
        {
            isShowReady = true;
            readyToChallenge.SetActive(true);
        }
        if (challengingBoss != null) challengingBoss.SetActive(true);
        if (challengEffect != null) challengEffect.SetActive(false);
        // Sends the boss challenge request to the server; the resulting boss events drive the rest
        // of the display.
        GameCenter.dungeonMng.C2S_ChalengeBoss();
    }

    /// <summary>
    /// Each of these click handlers only switches the UI manager to one window type; the email one
    /// also selects the mail sub-page of settings.
    /// </summary>
    private void OnClickQuickBattleButton(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.QUICKFIGHT);
    }

    private void OpenWorldBossWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.WORLDBOSS);
    }

    private void OpenLimitBossWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.LIMITBOSS);
    }

    private void OpenEMailWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SETTING, SubGUIType.MAIL);
    }

    private void OpenSpecialofferBtnWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SPECIALOFFER);
    }

    /// <summary>
    /// 打开功能预告封面
    /// </summary>
    /// <param name="go"></param>
    private void OpenFunctionNoticeWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.FUNCTIONNOTICE);
    }

    /// <summary>
    /// A tip for the added item is shown unless the cached buff list already holds a buff with id
    /// 7000.
    /// </summary>
    private void OnAddDoubleExpItem(EquipmentInfo _info)
    {
        bool isAdd = false;
        if (curbufflist != null)
        {
            for (int i = 0; i < curbufflist.Count; i++)
            {
                if (curbufflist[i].id == 7000)
                {
                    isAdd = true;
                    break;
                }
            }
        }

        if (!isAdd)
        {
            prefabShow(_info);
        }
    }

    /// <summary>
    /// Destroys every existing tip, then rebuilds tips for unowned head icons and for the best
    /// candidate in each equipment slot.
    /// </summary>
    private void RefreshEquipShow()
    {
        for (int i = 0; i < equipTipList.Count; i++)
        {
            if (equipTipList[i] != null)
                DestroyImmediate(equipTipList[i]);
        }
        equipTipList.Clear();

        // Each head icon item whose ActionArg the player does not yet own gets its own tip.
        List<EquipmentInfo> fashionHeadList = GameCenter.inventoryMng.GetHeadIconItemList();
        for (int i = 0, imax = fashionHeadList.Count; i < imax; ++i)
        {
            if (!GameCenter.mainPlayerMng.IsOwnThisHead(fashionHeadList[i].ActionArg))
            {
                prefabShow(fashionHeadList[i]);
            }
        }

        // Slots are visited as EquipSlot values 1 through 10, the loop index plus one.
        for (int slotNum = 0; slotNum < 10; slotNum++)
        {
            EquipSlot slot = ((EquipSlot)(slotNum + 1));
            List<EquipmentInfo> equipIn = GameCenter.inventoryMng.GetEquipListBySlot(slot);
            EquipmentInfo tempInfo = null;

            if (GameCenter.inventoryMng.EquipDictionary.ContainsKey(slot))
            {
                tempInfo = GameCenter.inventoryMng.EquipDictionary[slot];
            }

            if (equipIn.Count > 0)
            {
                // Starts from the first entry and swaps in a later one only when it beats the
                // current best and matches the player's profession.
                EquipmentInfo temBestInfo = equipIn[0];

                for (int i = 1; i < equipIn.Count; i++)
                {
                    if (equipIn[i].OnceKeyReplaceIsBetter(temBestInfo) && (equipIn[i].NeedProf == GameCenter.curMainPlayer.Prof))
                    { temBestInfo = equipIn[i]; }
                }

                // A tip is raised when the slot is empty or the chosen item reports IsBetterSlot,
                // and skipped when the inventory manager already lists it in EquipTip.
                if ((tempInfo == null && temBestInfo != null) || (tempInfo != null && temBestInfo != null && temBestInfo.IsBetterSlot))
                {
                    if (!EquipTip.Contains(temBestInfo))
                    {
                        prefabShow(temBestInfo);
                    }
                }
            }
        }
    }

    private void prefabShow(EquipmentInfo _info)
    {
        //不在引导 且 超过最后一章没关闭窗口
        if (GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID > ConfigMng.Instance.GetParaRef(1030).val && !GameCenter.newbieGuideMng.IsInGuide)
        {
            // Tips appear only past the dungeon id in config parameter 1030 and outside the newbie
            // guide; other calls create nothing.
            GameObject EquipmentReplaceWndObj = Instantiate(prefab) as GameObject;
            EquipmentReplaceWndObj.transform.parent = prefab.transform.parent;
            EquipmentReplaceWndObj.transform.localPosition = Vector3.zero;
            EquipmentReplaceWndObj.transform.localScale = Vector3.one;
            EquipmentReplaceWndObj.SetActive(true);
            // The list keeps creation order, so the oldest tip sits at index 0.
            equipTipList.Add(EquipmentReplaceWndObj);

            EquipmentReplaceWnd equipNoticeWnd = EquipmentReplaceWndObj.GetComponent<EquipmentReplaceWnd>();
            // The window receives the shared list as well as the item it displays.
            if (equipNoticeWnd != null)
                equipNoticeWnd.Refresh(_info, equipTipList);

            // Only the first tip in the list is visible and every later one waits hidden, so tips
            // are shown one at a time in arrival order.
            for (int i = 0; i < equipTipList.Count; i++)
            {
                if (i != 0)
                {
                    equipTipList[i].SetActive(false);
                }
                else
                {
                    equipTipList[i].SetActive(true);
                }
            }
        }
    }
}
