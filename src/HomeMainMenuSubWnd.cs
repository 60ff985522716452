/*
 * A home-screen menu panel (NGUI) that connects its buttons to other windows through
 * GameCenter.uIMng, and keeps button visibility, red dots, the home material count, the home
 * owner's name and a friend-home list in step with the game's managers. Awake wires every click
 * handler once and asks the friend manager for friend and blacklist data. OnEnable subscribes to
 * manager events and refreshes everything at once, and OnDisable removes the same handlers. The
 * event handlers then redraw only their own part. Friend-home entries are pooled by list index and
 * reused rather than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class HomeMainMenuSubWnd : MonoBehaviour
{
    [Header("功能按钮")]
    public UIButton SystemSeting;
    public CanDisButton weekActiveBtn;
    public UIButton activeBtn;
    public GameObject rechargeEnterBtn;
    public GameObject FirstRechargeBtn;
    public GameObject rechargeGiftPackBtn;
    /// <summary>
    /// Three first-recharge icons; Refresh shows only the one whose index plus one equals
    /// curChargeInfo.ID.
    /// </summary>
    public GameObject[] firstRechargeLab = new GameObject[3];//首冲图标列表
    public GameObject yueKa;//月卡
    public GameObject goblinTreasury;//地精珍宝
    public GameObject limitSummon;//限定召唤
    public CanDisButton altarBtn;    //神坛
    public CanDisButton growthFundBtn;
    public CanDisButton friendBtn;             //好友
    public CanDisButton continuousBtn;//连续充值
    public CanDisButton rankBtn;//排行榜


    [Header("功能红点设置")]
    public GameObject SystemSetingRed;
    public GameObject activeRed;
    public GameObject activeEffect;//活动按钮红点
    public GameObject fristRechargeEffect;//首冲按钮红点
    public GameObject growthFundEffect;
    public GameObject vipredPoint;
    public GameObject firstRechargePoint;

    [Header("家园材料数量显示部分")]
    public UILabel woodLab;
    public GameObject materialCollection; //进入自己的部分
    public UILabel ownName;         //进入好友部分
    public GameObject ownNameObj;//进入好友部分

    [Header("好友家园入口部分")]
    public UIButton goMyselfHomeBtn;   //进入自己家

    public CanDisButton goFriendBtn;//去往好友家园

    public UIButton returnFunctionBtn;  //返回功能按钮
    public UIGrid friendHomePoint;   //生成家园处
    public SingleFriendHomeEnterItem singlePrefab;
    public GameObject noLab;
    public GameObject homeExchange;


    /// <summary>
    /// Last first-charge entry chosen by Refresh. It persists between calls, so when no branch in
    /// Refresh picks a new entry, the old one keeps driving the icons.
    /// </summary>
    protected FirstChargeInfo curChargeInfo;

    /// <summary>
    /// Pooled friend-home entries keyed by position in myFriendsList. Keys are added in ascending
    /// order from 0, so they always run 0..Count-1. Entries are hidden and reused, never removed
    /// here.
    /// </summary>
    private Dictionary<int, SingleFriendHomeEnterItem> allItems = new Dictionary<int, SingleFriendHomeEnterItem>();

    /// <summary>
    /// Runs once, before OnEnable. Data requested here comes back through OnMyFriendsInfoUpdate,
    /// which RefreshFriend handles once OnEnable has subscribed it.
    /// </summary>
    void Awake()
    {
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskFriendsScene);
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskForBalckListData);
        // Each field is checked for null because this component may sit on layouts that leave some
        // of these buttons unassigned.
        if (goMyselfHomeBtn != null)
        {
            UIEventListener.Get(goMyselfHomeBtn.gameObject).onClick = GoMySelfHomeBtn;
        }
        if (SystemSeting != null)
            UIEventListener.Get(SystemSeting.gameObject).onClick = OpenSystemSetingWnd;
        if (rechargeEnterBtn != null)
        {
            UIEventListener.Get(rechargeEnterBtn.gameObject).onClick = OpenRechargeWnd;
        }
        if (FirstRechargeBtn != null)
        {
            UIEventListener.Get(FirstRechargeBtn.gameObject).onClick = OpenFirstRechargeWnd;
        }
        if (rechargeGiftPackBtn != null)
        {
            UIEventListener.Get(rechargeGiftPackBtn.gameObject).onClick = OpenRechargeGiftPackWnd;
        }
        if (activeBtn != null)
        {
            UIEventListener.Get(activeBtn.gameObject).onClick = OpenActiveWnd;
        }
        if (weekActiveBtn != null)
        {
            UIEventListener.Get(weekActiveBtn.gameObject).onClick = OpenWeekActiveWnd;
        }
        if (yueKa != null)
        {
            UIEventListener.Get(yueKa).onClick = OpenYueKa;
        }
        if (goblinTreasury != null)
        {
            UIEventListener.Get(goblinTreasury).onClick = GoblinTreasury;
        }
        if (limitSummon != null)
        {
            UIEventListener.Get(limitSummon).onClick = LimitSummon;
        }
        if (altarBtn != null)
        {
            UIEventListener.Get(altarBtn.gameObject).onClick = HeroCardWnd;
        }
        if (growthFundBtn != null)
        {
            UIEventListener.Get(growthFundBtn.gameObject).onClick = GrowthFundWnd;
        }
        if (continuousBtn != null)
        {
            UIEventListener.Get(continuousBtn.gameObject).onClick = ContinuousRechargeWnd;
        }
        if (friendBtn != null)
        {
            UIEventListener.Get(friendBtn.gameObject).onClick = OpenFriendHomeWnd;
        }
        if (goFriendBtn != null)
        {
            UIEventListener.Get(goFriendBtn.gameObject).onClick = OpenFriendWnd;
        }
        if (returnFunctionBtn != null)
        {
            UIEventListener.Get(returnFunctionBtn.gameObject).onClick = OpenFunctionWnd;
        }
        if (rankBtn != null)
        {
            UIEventListener.Get(rankBtn.gameObject).onClick = OpenRankWnd;
        }
        if (homeExchange != null)
        {
            // The exchange object starts hidden; only HomeExchange turns it on later.
            homeExchange.SetActive(false);
        }
    }

    /// <summary>
    /// Events fired while the panel was disabled were missed, so it subscribes first and then pulls
    /// current state directly.
    /// </summary>
    void OnEnable()
    {
        GameCenter.mainPlayerMng.UpdateRedPointFun += SetRedPoint;
        GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;
        GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += RefreshFriend;
        GameCenter.newhomePlayMng.OnHomeInfoEvent += RefreshMatriel;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;

        GameCenter.rechargeRewardMng.OnFirstChargeEvent += Refresh;
        GameCenter.goblinTreasureMng.OnGoblinTreasureEvent += RefreshActive;
        GameCenter.limitSummonMng.OnLimitSummonEvent += RefreshActive;
        GameCenter.continuousTopUpMng.OnContinuousRechargeEvent += RefreshActive;

        // RefreshActive and Refresh set visibility and icons. RefreshMatriels fills the wood
        // label, SetSysOpenFun sets lock state and then red dots, and RefreshMatriel chooses
        // between own-home and friend-home display.
        RefreshActive();
        Refresh();

        RefreshMatriels();
        SetSysOpenFun();
        RefreshMatriel();
        if(activeEffect!=null)
        activeEffect.SetActive(GameCenter.rechargeMng.isActiveEffectShow);
        if(fristRechargeEffect!=null)
        fristRechargeEffect.SetActive(GameCenter.rechargeMng.isRechargeEffectShow);
        if (growthFundEffect != null)
            growthFundEffect.SetActive(GameCenter.rechargeRewardMng.isGrowthEffectShow);
        if (weekActiveBtn != null)
            weekActiveBtn.gameObject.SetActive(GameCenter.goblinTreasureMng.CurWeekActiveIsOpenInfoList.Count > 0);
    }
    /// <summary>
    /// Must remove exactly the handlers added in OnEnable; any left behind would keep the managers
    /// calling into a disabled or destroyed panel.
    /// </summary>
    void OnDisable()
    {
        GameCenter.mainPlayerMng.UpdateRedPointFun -= SetRedPoint;
        GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;
        GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= RefreshFriend;
        GameCenter.newhomePlayMng.OnHomeInfoEvent -= RefreshMatriel;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
        GameCenter.rechargeRewardMng.OnFirstChargeEvent -= Refresh;
        GameCenter.goblinTreasureMng.OnGoblinTreasureEvent -= RefreshActive;
        GameCenter.limitSummonMng.OnLimitSummonEvent -= RefreshActive;
        GameCenter.continuousTopUpMng.OnContinuousRechargeEvent -= RefreshActive;
    }

    /// <summary>
    /// Each activity button is shown when start minus end is negative, e.g. HasStart 100 and HasEnd
    /// 200 give -100, so it is shown. Equal values, or a start after the end, hide it, and a null
    /// info object hides the goblin and summon buttons.
    /// </summary>
    private void RefreshActive()
    {
        if (goblinTreasury != null)
        {
            if (GameCenter.goblinTreasureMng.CurSingleGoblinTreasureInfo != null && GameCenter.goblinTreasureMng.CurSingleGoblinTreasureInfo.HasStart - GameCenter.goblinTreasureMng.CurSingleGoblinTreasureInfo.HasEnd < 0)
            {
                goblinTreasury.SetActive(true);
            }
            else
            {
                goblinTreasury.SetActive(false);
            }
        }
        if (limitSummon != null)
        {
            if (GameCenter.limitSummonMng.CurSinglLimitSummonInfo != null && GameCenter.limitSummonMng.CurSinglLimitSummonInfo.HasStart - GameCenter.limitSummonMng.CurSinglLimitSummonInfo.HasEnd < 0)
            {
                limitSummon.SetActive(true);
            }
            else
            {
                limitSummon.SetActive(false);
            }
        }
        // Unlike the other buttons, the gift-pack button is left as it is when its info is null
        // rather than hidden.
        if (rechargeGiftPackBtn != null && GameCenter.goblinTreasureMng.CurRechargeGiftPackInfo != null)
        {
            rechargeGiftPackBtn.SetActive(GameCenter.goblinTreasureMng.CurRechargeGiftPackInfo.HasStart - GameCenter.goblinTreasureMng.CurRechargeGiftPackInfo.HasEnd < 0);
        }
        if (continuousBtn != null)
        {
            continuousBtn.gameObject.SetActive(GameCenter.continuousTopUpMng.GetActiveStartTime - GameCenter.continuousTopUpMng.GetActiveEndTime < 0);
        }
    }

    /// <summary>
    /// Two steps: decide whether the first-recharge button is still needed, then choose which
    /// first-charge tier the icons advertise.
    /// </summary>
    private void Refresh()
    {
        if (FirstRechargeBtn != null)
        {
            // The button hides only when all three hold: ChargeFirstID equals ChargeTimes,
            // ChargeFirstID reaches half the list size (integer division, 8 entries give 4, 7 give
            // 3), and FirstRewardState is 2.
            bool isMaxFirst = GameCenter.rechargeRewardMng.ChargeFirstID == GameCenter.rechargeRewardMng.ChargeTimes;
            bool isMax = GameCenter.rechargeRewardMng.ChargeFirstID >= GameCenter.rechargeRewardMng.firstChargeList.Count / 2;
            bool isMaxState = GameCenter.rechargeRewardMng.FirstRewardState == 2;
            if (isMaxFirst && isMax && isMaxState)
            {
                FirstRechargeBtn.gameObject.SetActive(false);
            }
            else
            {
                FirstRechargeBtn.gameObject.SetActive(true);
            }
            // Reads a UIGrid on this same object, so the grid must exist whenever FirstRechargeBtn
            // is assigned. Repositioning closes the gap a hidden button leaves.
            GetComponent<UIGrid>().Reposition();
        }
        // Tier choice: with no charges yet, tier 1. With state 0, the current ChargeFirstID. With
        // state 1 or 2, the next tier, but only below 4. For example, ChargeFirstID 2 with state 2
        // selects id 3, while ChargeFirstID 4 with state 2 leaves curChargeInfo unchanged. All
        // lookups also require SORT 1.
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1)
        {
            curChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => (info.id == 1 && info.SORT == 1));
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID >= 1)
        {
            if (GameCenter.rechargeRewardMng.FirstRewardState == 0)
                curChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => (info.id == GameCenter.rechargeRewardMng.ChargeFirstID && info.SORT == 1));
            else if (GameCenter.rechargeRewardMng.FirstRewardState == 2 || GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                if (GameCenter.rechargeRewardMng.ChargeFirstID < 4)
                    curChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => (info.id == GameCenter.rechargeRewardMng.ChargeFirstID + 1 && info.SORT == 1));
            }
        }
        if (curChargeInfo != null)
        {
            // For example, ID 2 shows icon index 1 and hides 0 and 2; an ID outside 1..3 hides all
            // three. Null slots are skipped.
            for (int i = 0; i < firstRechargeLab.Length; i++)
            {
                bool isShow = curChargeInfo.ID == i + 1 ? true : false;
                if (firstRechargeLab.Length > 0 && firstRechargeLab[i] != null)
                {
                    firstRechargeLab[i].SetActive(isShow);
                }
            }
        }
    }
    //打开自己的家园
    void GoMySelfHomeBtn(GameObject go)
    {
        // HomeExchange runs before the request, so it checks the owner id of the home shown at
        // that moment.
        HomeExchange();
        GameCenter.newhomePlayMng.C2S_AskHomeInfoList(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
    }
    //打开排行榜
    void OpenRankWnd(GameObject go)
    {
        // The ranking opens only from the player's own home and only if the Rank function can be
        // opened; in someone else's home, client message 588 is shown instead.
        if (GameCenter.newhomePlayMng.IsPlayerMySelf)
        {
            if (!GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Rank))
            {
                return;
            }
            GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.NONE);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(588);
        }
    }
    //打开好友界面
    void OpenFriendHomeWnd(GameObject go)
    {
        // This and OpenFunctionWnd drive the same UIPlayAnimation on friendBtn, forward here and
        // in reverse there, so the two buttons act as a show/hide pair. Without the component,
        // nothing happens.
        UIPlayAnimation tempPlay = friendBtn.GetComponent<UIPlayAnimation>();
        if (tempPlay == null)
        {
            return;
        }
        else
        {
            tempPlay.playDirection = AnimationOrTween.Direction.Forward;
            tempPlay.Play(true, false);
        }
    }
    //打开介绍界面
    void OpenFunctionWnd(GameObject go)
    {
        UIPlayAnimation tempPlay = friendBtn.GetComponent<UIPlayAnimation>();
        if (tempPlay == null)
        {
            return;
        }
        else
        {
            tempPlay.playDirection = AnimationOrTween.Direction.Reverse;
            tempPlay.Play(true, false);
        }
    }

    void OpenFriendWnd(GameObject go)
    {
        if (!GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.FriendList))
        {
            return;
        }
        // Unlike most windows here, this one passes GUIType.HOME as the second argument instead of
        // NONE.
        GameCenter.uIMng.SwitchToUI(GUIType.FRIEND,GUIType.HOME);
    }
    //打开设置按钮的设置界面
    void OpenSystemSetingWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SETTING, GUIType.HOME);
    }
    #region 充值界面跳转
    void OpenRechargeWnd(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
    }
    void OpenFirstRechargeWnd(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD, GUIType.NONE);
        // Clears the manager flag as well as the effect object, so the next OnEnable will not
        // bring the effect back.
        if (GameCenter.rechargeMng.isRechargeEffectShow)
        {
            GameCenter.rechargeMng.isRechargeEffectShow = false;
            fristRechargeEffect.SetActive(false);
        }
    }
    void OpenRechargeGiftPackWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEGIFTPACK, GUIType.NONE);
    }
    void OpenActiveWnd(GameObject _go)
    {
        // Opened through GenGUI rather than SwitchToUI, unlike the other buttons.
        GameCenter.uIMng.GenGUI(GUIType.RUNACTIVE, true, SubGUIType.NONE, GUIType.NONE);
        if (GameCenter.rechargeMng.isActiveEffectShow)
        {
            GameCenter.rechargeMng.isActiveEffectShow = false;
            if (activeEffect != null)
            {
                activeEffect.SetActive(false);
            }
        }
    }
    void OpenWeekActiveWnd(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.WEEKACTIVE, GUIType.NONE);
    }
    void OpenYueKa(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.YUEKA, GUIType.NONE);
    }
    void GoblinTreasury(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.GOBLINTREASURY, GUIType.NONE);
    }
    void LimitSummon(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.LIMITSUMMON, GUIType.NONE);
    }
    void HeroCardWnd(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROCARD, GUIType.NONE);
    }
    void GrowthFundWnd(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.GROWREWARD, GUIType.NONE);
        if (GameCenter.rechargeRewardMng.isGrowthEffectShow)
        {
            GameCenter.rechargeRewardMng.isGrowthEffectShow = false;
            growthFundEffect.SetActive(false);
        }
    }
    void ContinuousRechargeWnd(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CONTINUOUSRECHARGE, GUIType.NONE);
    }
    #endregion

    #region 滚屏以及红点处理
    ///设置系统功能开启状态
    protected void SetSysOpenFun()
    {
        if (friendBtn != null)
        {
            friendBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.FriendList), ConfigMng.Instance.GetSysOpenRef(FunctionType.FriendList).text);
        }
        if (goFriendBtn != null)
        {
            goFriendBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.FriendList), ConfigMng.Instance.GetSysOpenRef(FunctionType.FriendList).text);
        }
        if (altarBtn != null)
        {
            altarBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroCard), ConfigMng.Instance.GetSysOpenRef(FunctionType.HeroCard).text);
        }
        if (growthFundBtn != null)
        {
            growthFundBtn.SetOpenState(true, string.Empty);
        }
        if (rankBtn != null)
        {
            rankBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Rank), ConfigMng.Instance.GetSysOpenRef(FunctionType.Rank).text);
        }
        SetRedPoint();
    }
    ///处理系统功能上的小红点提示
    void SetRedPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.FriendList))
        {
            if (friendBtn != null)
            {
                friendBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Friend) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FriendCoin));
            }
            if (goFriendBtn != null)
            {
                goFriendBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Friend) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FriendCoin));
            }
        }
        if (SystemSeting != null)
        {
            // The setting button's dot reflects the Email tip tag.
            SystemSetingRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Email));
        }
        if (activeRed != null)
        {
            // A single dot on the activity button stands for any of these activity tags.
            activeRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FestivalEnter) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.RepeatBuy) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SingleTopup) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TotalRecharge) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WeeklyBenefits) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PropsFor) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TimeKill) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.AllConsumeIntegralRed) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.ChargeIntegralRed) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PassActivity) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LimiteAchieve) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HomeReBulidRedPersonal) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HomeReBulidRedFullSuit) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.ExchangeCollection) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Lottery));
        }
        if (weekActiveBtn != null)
        {
            weekActiveBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MysteryPackageRed) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TimesDiscountsRed) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PrerogativeDiamondRed) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PrerogativeBagRed) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SlyderAdventuresRed) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SlyderAdventuresRewardRed));
        }
        if (vipredPoint != null)
        {
            vipredPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.VIPExp));
        }
        if (firstRechargePoint != null)
        {
            firstRechargePoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FirstCharge));
        }
        if (altarBtn != null)
        {
            // Rune tips count toward the altar dot only when the HeroRuneCard function is open;
            // HeroCard tips always count.
            altarBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroCard) || (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroRune) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroRuneCard)));
        }
        if (growthFundBtn != null)
        {
            growthFundBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GrowReward));
        }
        if (continuousBtn != null)
        {
            continuousBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.ContinuousRecharge));
        }
    }
    #endregion

    #region 家园功能处理
    /// <summary>
    /// Signature matches OnBaseUpdate; the tag and value are ignored and the label is simply
    /// reread.
    /// </summary>
    void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        RefreshMatriels();
    }

    void RefreshMatriels()
    {
        if (woodLab != null)
        {
            woodLab.text = GameCenter.curMainPlayer.actorInfo.HomeMatrielCountText;
        }
    }

    /// <summary>
    /// In the player's own home, the material panel is shown. In a friend's home, the owner name is
    /// shown instead, looked up by curChackHomeOwnerId. If no friend matches, the label keeps its
    /// previous text.
    /// </summary>
    void RefreshMatriel()
    {
        if (GameCenter.newhomePlayMng.IsPlayerMySelf)
        {
            if (materialCollection != null && ownNameObj != null)
            {
                materialCollection.SetActive(true);
                ownNameObj.gameObject.SetActive(false);
            }
        }
        else
        {
            if (materialCollection != null && ownNameObj != null)
            {
                materialCollection.SetActive(false);
                ownNameObj.gameObject.SetActive(true);
            }
            FriendsData temp = GameCenter.newMyFriendMng.GetSingleFriendData(GameCenter.newhomePlayMng.curChackHomeOwnerId);
            if (temp != null && ownName != null)
            {
                ownName.text = temp.friendsName;
            }
        }
    }

    /// <summary>
    /// First hides every pooled entry, then fills and shows one entry per friend, creating only the
    /// missing indices. The pool never shrinks, e.g. with 5 entries and a list of 3, indices 3 and
    /// 4 stay hidden. Each entry gets HomeExchange as its callback.
    /// </summary>
    void RefreshFriend()
    {
        if (friendHomePoint == null)
        { return; }
        if (noLab != null)
        {
            // The empty-list label shows whenever the friend list has no entries.
            if (GameCenter.newMyFriendMng.myFriendsList.Count <= 0)
            {
                noLab.gameObject.SetActive(true);
            }
            else
            {
                noLab.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < allItems.Count; i++)
        {
            allItems[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < GameCenter.newMyFriendMng.myFriendsList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                SingleFriendHomeEnterItem temp = CreateNew(friendHomePoint.transform);
                temp.SetData(GameCenter.newMyFriendMng.myFriendsList[i], HomeExchange);
                allItems.Add(i, temp);
            }
            else
            {
                allItems[i].SetData(GameCenter.newMyFriendMng.myFriendsList[i], HomeExchange);
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (friendHomePoint != null)
        {
            // Reposition after toggling so the grid lays out only the active entries.
            friendHomePoint.Reposition();
        }
    }
    /// <summary>
    /// Acts only while a home owner id is set. Turning the object off and on makes Unity run its
    /// OnDisable and OnEnable again, so whatever it does on enable restarts even if it was already
    /// visible.
    /// </summary>
    void HomeExchange()
    {
        if (GameCenter.newhomePlayMng.curChackHomeOwnerId != 0 && homeExchange != null)
        {
            homeExchange.SetActive(false);
            homeExchange.SetActive(true);
        }
    }
    /// <summary>
    /// Setting transform.parent keeps the world position, so local position and scale are reset
    /// afterwards to place the entry at the grid origin until Reposition.
    /// </summary>
    SingleFriendHomeEnterItem CreateNew(Transform _parent)
    {
        SingleFriendHomeEnterItem temp = Instantiate<SingleFriendHomeEnterItem>(singlePrefab);
        temp.transform.parent = _parent;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.gameObject.SetActive(true);
        return temp;
    }
    #endregion

}
