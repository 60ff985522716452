/*
 * Tracks a launch-carnival feature with four reward tracks (level, warfare, hero and gs). Each
 * track holds config-built info entries, a reward state, a rank and a red-point flag. CreateNew
 * reuses the GameCenter instance by running UnRegist then Init, and Init rebuilds the lists,
 * registers five message handlers and requests the overall and per-track remaining times. A
 * positive per-track time triggers one data request per track; data, claim and warfare-win replies
 * update states, ranks and entry rows, recompute red points through UpdateRefRedPoint and fire the
 * Action events. Claims are sent only after a bag-space check.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using System;

/// <summary>
/// 开服狂欢系统
/// </summary>
public class OpenServiceMng
{
    /// <summary>
    /// The OnOpen...Update events fire after a track's data reply is applied; the OnReceive...
    /// events fire after a claim reply marks that track HasReceive.
    /// </summary>
    public Action OnOpenLevelUpdate;
    public Action OnReceiveOpenLevelUpdate;
    public Action OnOpenWarfareUpdate;
    public Action OnReceiveOpenWarfareUpdate;
    public Action OnOpenHeroUpdate;
    public Action OnReceiveOpenHeroUpdate;
    public Action OnOpenGsUpdate;
    public Action OnReceivOpenGsUpdate;

    /// <summary>
    /// Fired after each time reply is stored, whatever the time value.
    /// </summary>
    public Action OnOpenServiceWholeTimerEvent;
    public Action OnOpenServiceTimerEvent;

    /// <summary>
    /// Rebuilt from config tables by Init for the player's Prof; reply handlers locate entries with
    /// Find by ID, so updates land on the first entry carrying that ID.
    /// </summary>
    public List<OpenServiceInfo> openLevelInfoList = new List<OpenServiceInfo>();
    public List<OpenServiceWarfareInfo> openWarfareInfoList = new List<OpenServiceWarfareInfo>();
    
    public List<OpenServiceHeroInfo> openHeroInfoList = new List<OpenServiceHeroInfo>();
    public List<OpenServiceGsInfo> openGsInfoList = new List<OpenServiceGsInfo>();

    /// <summary>
    /// Both times stay -1 until the server replies; only openServiceTimes above 0 gates further
    /// data requests and red-point refreshes.
    /// </summary>
    protected int openServiceWholeTimes = -1;
    public int OpenServiceWholeTimes
    {
        get
        {
            return openServiceWholeTimes;
        }
        set
        {
            openServiceWholeTimes = value;
        }
    }
    protected int openServiceTimes = -1;
    public int OpenServiceTimes
    {
        get
        {
            return openServiceTimes;
        }
        set
        {
            openServiceTimes = value;
        }
    }
    protected int levelMyRank;
    public int LevelMyRank
    {
        get
        {
            return levelMyRank;
        }
        set
        {
            levelMyRank = value;
        }
    }
    /// <summary>
    /// levelState, heroState and gsState start at the enum's default value, while warfareState
    /// starts at Cannot; each is overwritten by the data reply for its track.
    /// </summary>
    protected OpenServiceReward levelState;
    public OpenServiceReward LevelState
    {
        get
        {
            return levelState;
        }
        set
        {
            levelState = value;
        }
    }
    protected OpenServiceReward warfareState = OpenServiceReward.Cannot;
    public OpenServiceReward WarfareState
    {
        get
        {
            return warfareState;
        }
        set
        {
            warfareState = value;
        }
    }
    protected int heroMyRank;
    public int HeroMyRank
    {
        get
        {
            return heroMyRank;
        }
        set
        {
            heroMyRank = value;
        }
    }
    protected OpenServiceReward heroState;
    public OpenServiceReward HeroState
    {
        get
        {
            return heroState;
        }
        set
        {
            heroState = value;
        }
    }
    protected int gsMyRank;
    public int GsMyRank
    {
        get
        {
            return gsMyRank;
        }
        set
        {
            gsMyRank = value;
        }
    }
    protected OpenServiceReward gsState;
    public OpenServiceReward GsState
    {
        get
        {
            return gsState;
        }
        set
        {
            gsState = value;
        }
    }

    /// <summary>
    /// Red-point flags are written by UpdateRefRedPoint from the reward states; the public setters
    /// let other code change them until the next recompute.
    /// </summary>
    protected bool levelOpenServiceRed = false;
    protected bool warfareOpenServiceRed = false;
    protected bool heroOpenServiceRed = false;
    protected bool gsOpenServiceRed = false;
    public Action OnOpenServiceRedPointUpdate;
    /// <summary>
    /// UnRegist runs before Init so the reused instance does not register its message handlers and
    /// OnBaseUpdate subscription a second time.
    /// </summary>
    public static OpenServiceMng CreateNew(MainPlayerMng _mng)
    {

        if (GameCenter.openServiceMng == null)
        {
            OpenServiceMng tempMng = new OpenServiceMng();
            tempMng.Init(_mng);
            return tempMng;
        }
        else
        {
            GameCenter.openServiceMng.UnRegist(_mng);
            GameCenter.openServiceMng.Init(_mng);
            return GameCenter.openServiceMng;
        }
    }

    /// <summary>
    /// Lists are cleared before being refilled so reuse does not duplicate entries, and handlers
    /// are registered before the two requests so the replies are handled.
    /// </summary>
    private void Init(MainPlayerMng _mng)
    {
        openLevelInfoList.Clear();
        openWarfareInfoList.Clear();
        openHeroInfoList.Clear();
        openGsInfoList.Clear();

        InitOpenLevelInfoList(_mng);
        InitWarfareInfoList(_mng);
        InitHeroRankInfoList(_mng);
        InitOpenGSRankInfoList(_mng);

        MsgHander.Regist(53847, S2C_GotWholeOpenServiceTimes);
        MsgHander.Regist(53833, S2C_GotOpenServiceTimes);
        MsgHander.Regist(53834, S2C_GotOpenServiceInfo);
        MsgHander.Regist(53835, S2C_GotReceiveReward);
        MsgHander.Regist(53836, S2C_GotWarfareWinInfo);
        C2S_ReqOpenServiceWholeTimer();
        C2S_ReqOpenServiceTimer();

        // Any base attribute change reaches AskPlayerLevelRewardData, which filters for level and
        // fight value.
        _mng.MainPlayerInfo.OnBaseUpdate += AskPlayerLevelRewardData;

    }

    /// <summary>
    /// Adds one info per carnival level row, built for the player's current Prof; the warfare, hero
    /// and gs builders follow the same pattern with their own tables.
    /// </summary>
    protected void InitOpenLevelInfoList(MainPlayerMng _mng)
    {

        FDictionary table = ConfigMng.Instance.GetCarnivalLevelRefTable();
        foreach (CarnivalLevelRef refs in table.Values)
        {
            OpenServiceInfo info = new OpenServiceInfo(refs, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                openLevelInfoList.Add(info);
            }
        }
    }

    protected void InitWarfareInfoList(MainPlayerMng _mng)
    {
        FDictionary table = ConfigMng.Instance.GetCarnivalWarfareRefTable();
        foreach (CarnivalWarfareRef refs in table.Values)
        {
            OpenServiceWarfareInfo info = new OpenServiceWarfareInfo(refs, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                openWarfareInfoList.Add(info);
            }
        }
    }

    protected void InitHeroRankInfoList(MainPlayerMng _mng)
    {

        FDictionary table = ConfigMng.Instance.GetCarnivalHeroRefTable();
        foreach (CarnivalHeroRef refs in table.Values)
        {
            OpenServiceHeroInfo info = new OpenServiceHeroInfo(refs, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                openHeroInfoList.Add(info);
            }
        }
    }

    protected void InitOpenGSRankInfoList(MainPlayerMng _mng)
    {
        FDictionary table = ConfigMng.Instance.GetCarnivalGsRefTable();
        foreach (CarnivalGsRef refs in table.Values)
        {
            OpenServiceGsInfo info = new OpenServiceGsInfo(refs, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                openGsInfoList.Add(info);
            }
        }
    }

	/// <summary>
	/// Mirrors Init's registrations; the lists are left as they are until the next Init clears
	/// them.
	/// </summary>
	private void UnRegist(MainPlayerMng _mng)
	{
        _mng.MainPlayerInfo.OnBaseUpdate -= AskPlayerLevelRewardData;

        MsgHander.UnRegist(53847, S2C_GotWholeOpenServiceTimes);
        MsgHander.UnRegist(53833, S2C_GotOpenServiceTimes);
        MsgHander.UnRegist(53834, S2C_GotOpenServiceInfo);
        MsgHander.UnRegist(53835, S2C_GotReceiveReward);
        MsgHander.UnRegist(53836, S2C_GotWarfareWinInfo);
	}

    // **************************** s-c *********************** //
    protected void S2C_GotWholeOpenServiceTimes(Pt _info)
    {
        // The as-cast makes packets of any other type do nothing; the overall time is stored and
        // announced but triggers no requests.
        pt_open_svr_time_limit_d257 info = _info as pt_open_svr_time_limit_d257;
        if (info != null)
        {

            OpenServiceWholeTimes = info.time;
            if (OpenServiceWholeTimes > 0)
            {


            }

            if (OnOpenServiceWholeTimerEvent != null)
            {
                OnOpenServiceWholeTimerEvent();
            }
        }
    }
    protected void S2C_GotOpenServiceTimes(Pt _info)
    {
        // A positive per-track time requests all four tracks' data, answered through
        // S2C_GotOpenServiceInfo; zero or less skips the requests, leaving states and rows at
        // their config or earlier values.
        pt_open_svr_five_day_time_d249 info = _info as pt_open_svr_five_day_time_d249;
        if (info != null)
        {

            OpenServiceTimes = info.time;
            if (OpenServiceTimes > 0)
            {
                C2S_ReqOpenServiceInfo(OpenServiceType.Level);

                C2S_ReqOpenServiceInfo(OpenServiceType.Warfare);
                C2S_ReqOpenServiceInfo(OpenServiceType.Hero);
                C2S_ReqOpenServiceInfo(OpenServiceType.Gs);
            }

            if (OnOpenServiceTimerEvent != null)
            {
                OnOpenServiceTimerEvent();
            }
        }
    }
    protected void S2C_GotOpenServiceInfo(Pt _info)
    {
        pt_open_svr_five_day_data_d24a info = _info as pt_open_svr_five_day_data_d24a;
        if (info != null)
        {
            // sort selects the track and prize_stat becomes its reward state; a sort outside the
            // four handled cases changes nothing. Warfare carries no rank or rows.
            switch ((OpenServiceType)info.sort)
            {
                case OpenServiceType.Warfare:
                    WarfareState = (OpenServiceReward)info.prize_stat;
                    UpdateRefRedPoint(OpenServiceType.Warfare);
                    if (OnOpenWarfareUpdate != null)
                    {
                        OnOpenWarfareUpdate();
                    }
                    break;
                case OpenServiceType.Level:
                    LevelState = (OpenServiceReward)info.prize_stat;
                    LevelMyRank = info.rank;
                    // 领取的情况
                    for (int i = 0; i < info.datas.Count; i++)
                    {
                        // Rows map to entry IDs offset by two: datas[0] updates entry 2, datas[1]
                        // entry 3, and so on, so entry 1 never receives row data here. Each such
                        // ID must exist in the list, because the Find result is used directly.
                        int id = i + 2;
                       openLevelInfoList. Find(info2 => { return info2.ID == id; }).UpdataRewardState(id, info.datas[i].name, (int)info.datas[i].data);
                    }
                    UpdateRefRedPoint(OpenServiceType.Level);
                    if (OnOpenLevelUpdate != null)
                    {
                        OnOpenLevelUpdate();
                    }

                    break;
                case OpenServiceType.Hero:
                    HeroState = (OpenServiceReward)info.prize_stat;
                    HeroMyRank = info.rank;
                    for (int i = 0; i < info.datas.Count; i++)
                    {
                        int id = i + 2;
                        // Hero rows also carry ent_name, passed alongside name and data.
                        openHeroInfoList.Find(info2 => { return info2.ID == id; }).UpdataRewardState(id, info.datas[i].name, info.datas[i].ent_name, (int)info.datas[i].data);
                    }
                    UpdateRefRedPoint(OpenServiceType.Hero);
                    if (OnOpenHeroUpdate != null)
                    {
                        OnOpenHeroUpdate();
                    }
                    break;
                case OpenServiceType.Gs:
                    GsState = (OpenServiceReward)info.prize_stat;
                    GsMyRank = info.rank;
                    for (int i = 0; i < info.datas.Count; i++)
                    {
                        int id = i + 2;
                        openGsInfoList.Find(info2 => { return info2.ID == id; }).UpdataRewardState(id, info.datas[i].name, (int)info.datas[i].data);
                    }
                    UpdateRefRedPoint(OpenServiceType.Gs);
                    if (OnOpenGsUpdate != null)
                    {
                        OnOpenGsUpdate();
                    }
                    break;

            }
        }
    }

    /// <summary>
    /// Marks the claimed track HasReceive, sets the inventory gift type, and shows the reward list
    /// of one fixed entry when the current stage is a PlayGameStage, before refreshing the red
    /// point and firing that track's receive event.
    /// </summary>
    protected void S2C_GotReceiveReward(Pt _info)
    {
        pt_open_svr_five_day_reward_d24b info = _info as pt_open_svr_five_day_reward_d24b;
        if (info != null)
        {
            switch ((OpenServiceType)info.sort)
            {
                case OpenServiceType.Warfare:
                    WarfareState = OpenServiceReward.HasReceive;
                    // Warfare shows the rewards of entry 3, while level, hero and gs use entry 1.
                    OpenServiceWarfareInfo info1 = openWarfareInfoList.Find(temp => { return temp.ID == 3; });
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    PlayGameStage tempstage2 = GameCenter.curGameStage as PlayGameStage;
                    if (tempstage2 != null)
                    {
                        tempstage2.RandomBoxReward(info1.RewardList);
                    }

                    UpdateRefRedPoint(OpenServiceType.Warfare);
                    if (OnReceiveOpenWarfareUpdate != null)
                    {
                        OnReceiveOpenWarfareUpdate();
                    }
                    break;
                case OpenServiceType.Level:
                    LevelState = OpenServiceReward.HasReceive;
                    OpenServiceInfo info2 = openLevelInfoList.Find(temp => { return temp.ID == 1; });
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    PlayGameStage tempstage = GameCenter.curGameStage as PlayGameStage;
                    if (tempstage != null)
                    {
                        tempstage.RandomBoxReward(info2.RewardList);
                    }
                    UpdateRefRedPoint(OpenServiceType.Level);
                    if (OnReceiveOpenLevelUpdate != null)
                    {
                        OnReceiveOpenLevelUpdate();
                    }
                    break;
                case OpenServiceType.Hero:
                    HeroState = OpenServiceReward.HasReceive;
                    OpenServiceHeroInfo info3 = openHeroInfoList.Find(temp => { return temp.ID == 1; });
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    PlayGameStage tempstage3 = GameCenter.curGameStage as PlayGameStage;
                    if (tempstage3 != null)
                    {
                        tempstage3.RandomBoxReward(info3.RewardList);
                    }

                    UpdateRefRedPoint(OpenServiceType.Hero);
                    if (OnReceiveOpenHeroUpdate != null)
                    {
                        OnReceiveOpenHeroUpdate();
                    }
                    break;
                case OpenServiceType.Gs:
                    GsState = OpenServiceReward.HasReceive;
                    OpenServiceGsInfo info4 = openGsInfoList.Find(temp => { return temp.ID == 1; });
                
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    PlayGameStage tempstage4 = GameCenter.curGameStage as PlayGameStage;
                    if (tempstage4 != null)
                    {
                        tempstage4.RandomBoxReward(info4.RewardList);
                    }

                    UpdateRefRedPoint(OpenServiceType.Gs);
                    if (OnReceivOpenGsUpdate != null)
                    {
                        OnReceivOpenGsUpdate();
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// A warfare win makes the warfare reward claimable, which turns its red point on.
    /// </summary>
    protected void S2C_GotWarfareWinInfo(Pt _info)
    {
        pt_open_svr_five_day_camp_d24c info = _info as pt_open_svr_five_day_camp_d24c;
        if (info != null)
        {
            WarfareState = OpenServiceReward.NoReceive;
            UpdateRefRedPoint(OpenServiceType.Warfare);
        }
    }

    // **************************** c-s *********************** //
    /// <summary>
    /// 发送开服狂欢总剩余时间
    /// </summary>
    public void C2S_ReqOpenServiceWholeTimer()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 76;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 发送开服狂欢单个剩余时间
    /// </summary>
    public void C2S_ReqOpenServiceTimer()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 62;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 发送获取开服狂欢单个模块数据
    /// </summary>
    public void C2S_ReqOpenServiceInfo(OpenServiceType _type)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 63;
        pt.data = (ulong)_type;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 发送领取开服狂欢等级奖励
    /// </summary>
    public void C2S_AskGetLevelReward(OpenServiceInfo _info)
    {
        if (_info == null)
            return;
        bool state = GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList);
        if (!state)
        {
            return;
        }
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 61;
        pt.data = 2;
        NetMsgMng.SendMsg(pt);

    }
    /// <summary>
    /// 发送领取开服狂欢战阵奖励
    /// </summary>
    public void C2S_AskGetWarfareReward(OpenServiceWarfareInfo _info)
    {
        if (_info == null)
            return;
        bool state = GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList);
        if (!state)
        {
            return;
        }
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 61;
        pt.data = 1;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 发送领取开服狂欢武将奖励
    /// </summary>
    public void C2S_AskGetHerolReward(OpenServiceHeroInfo _info)
    {
        if (_info == null)
            return; 
        bool state = GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList);
        if (!state)
        {
            return;
        }
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 61;
        pt.data = 3;
        NetMsgMng.SendMsg(pt);

    }
    /// <summary>
    /// 发送领取开服狂欢战力奖励
    /// </summary>
    public void C2S_AskGetGsReward(OpenServiceGsInfo _info)
    {
        if (_info == null)
            return;
        bool state = GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList);
        if (!state)
        {
            return;
        }
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 61;
        pt.data = 4;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// True from level 55; at level 54 the level red point stays off even when the reward is
    /// claimable.
    /// </summary>
    public bool IsLevelEnough
    {
        get
        {
            bool state = false;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 55)
            {
                state = true;
            }
            return state;
        }
    }

    /// <summary>
    /// True as soon as one active entourage has four or more stars; inactive ones are ignored.
    /// </summary>
    public bool HasFourStarHero
    {
        get
        {
            bool state = false;

            foreach (NewEntourageInfo info in GameCenter.newentourageMng.EntourageDic.Values)
            {
                if (info.CurStarNum >= 4 && info.IsActive)
                {
                    state = true;
                    break;
                }
            }
            return state;
        }
    }

    /// <summary>
    /// True once FightValue reaches 30000, so 29999 gives false and leaves the gs red point off.
    /// </summary>
    public bool IsGsEnough
    {
        get
        {
            bool state = false;

            if (GameCenter.mainPlayerMng.MainPlayerInfo.FightValue >= 30000)
            {
                state = true;
            }
            return state;
        }
    }

    /// <summary>
    /// Runs on every base attribute change but acts only while OpenServiceTimes is above 0, so
    /// nothing happens before the time reply (still -1) or after it reports 0. Level changes
    /// refresh the level red point and FightValue changes the gs one.
    /// </summary>
    private void AskPlayerLevelRewardData(ActorBaseTag tag, int value, bool _fromAbility)
    {
        if (OpenServiceTimes > 0)
        {

            if (tag == ActorBaseTag.Level)
            {
                UpdateRefRedPoint(OpenServiceType.Level);

            }
            if (tag == ActorBaseTag.FightValue)
            {
                UpdateRefRedPoint(OpenServiceType.Gs);
            }
        }
    }

    private void EntourageEventRef(int _i)
    {
        if (OpenServiceTimes > 0)
        {
            UpdateRefRedPoint(OpenServiceType.Hero);
        }
    }



    public bool LevelOpenServiceRed
    {
        set { levelOpenServiceRed = value; }
        get { return levelOpenServiceRed; }
    }
    public bool WarfareOpenServiceRed
    {
        set { warfareOpenServiceRed = value; }
        get { return warfareOpenServiceRed; }
    }
    public bool HeroOpenServiceRed
    {
        set { heroOpenServiceRed = value; }
        get { return heroOpenServiceRed; }
    }
    public bool GsOpenServiceRed
    {
        set { gsOpenServiceRed = value; }
        get { return gsOpenServiceRed; }
    }

    /// <summary>
    /// Recomputes one track's flag from its state and threshold, then fires
    /// OnOpenServiceRedPointUpdate even when the flag did not change. Example: LevelState NoReceive
    /// at level 60 sets the level flag true; at level 40 it sets it false.
    /// </summary>
    private void UpdateRefRedPoint(OpenServiceType _type)
    {
        switch (_type)
        {
            // Warfare has no threshold and clears its flag for Cannot as well.
            case OpenServiceType.Warfare:
                if (WarfareState == OpenServiceReward.NoReceive)
                {
                    WarfareOpenServiceRed = true;
                }
                else if (WarfareState == OpenServiceReward.HasReceive)
                {
                    WarfareOpenServiceRed = false;

                }
                else if (WarfareState == OpenServiceReward.Cannot)
                {
                    WarfareOpenServiceRed = false;
                }
                break;
            // For level, hero and gs, a state other than NoReceive or HasReceive, such as Cannot,
            // leaves the flag as it was.
            case OpenServiceType.Level:
                if (LevelState == OpenServiceReward.NoReceive)
                {
                    if (IsLevelEnough)
                    {
                        LevelOpenServiceRed = true;
                    }
                    else
                    {
                        LevelOpenServiceRed = false;
                    }
                }
                else if (LevelState == OpenServiceReward.HasReceive)
                {
                    LevelOpenServiceRed = false;
                }
                break;
            case OpenServiceType.Hero:
                if (HeroState == OpenServiceReward.NoReceive)
                {
                    if (HasFourStarHero)
                    {
                        HeroOpenServiceRed = true;
                    }
                    else
                    {
                        HeroOpenServiceRed = false;
                    }
                }
                else if (HeroState == OpenServiceReward.HasReceive)
                {
                    HeroOpenServiceRed = false;
                }
                break;
            case OpenServiceType.Gs:
                if (GsState == OpenServiceReward.NoReceive)
                {
                    if (IsGsEnough)
                    {
                        GsOpenServiceRed = true;
                    }
                    else
                    {
                        GsOpenServiceRed = false;
                    }
                }
                else if (GsState == OpenServiceReward.HasReceive)
                {
                    GsOpenServiceRed = false;
                }
                break;
        }
        if (OnOpenServiceRedPointUpdate != null)
        {
            OnOpenServiceRedPointUpdate();
        }
    }
}
