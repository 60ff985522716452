/*
 * Keeps a client-side cache of home buildings sent by the server, sends home-related action
 * requests, and keeps the Home red point in step with the cached data. CreateNew and Init register
 * the two server message handlers, and UnRegist removes them, so an instance is reset before it is
 * reused. S2C_GetHomeBuildingInfo fills homePlayDic and records whose home is being viewed. It
 * then runs RefreshRedPoint and raises OnHomeInfoEvent, so listeners see the new data and red
 * point together. The request methods only send packets; results come back through the registered
 * handlers.
 */
using System.Collections.Generic;
using st.net.NetBase;



public class NewHomePlayMng
{
    /// <summary>
    /// Set through SetCurSelectInfo or the property; cleared by Init and UnRegist.
    /// </summary>
    protected NewHomePlayInfo CurSelectInfo;
    /// <summary>
    /// Owner uid from the latest building list; 0 means no list has been received since UnRegist.
    /// </summary>
    public ulong curChackHomeOwnerId;
    public float curColdTime;
    protected bool isPlayerMySelf;
    
    /// <summary>
    /// Raised after each building list is merged and the red point refreshed.
    /// </summary>
    public System.Action OnHomeInfoEvent;
    /// <summary>
    /// Receives the upgraded building's id from the upgrade-complete packet, cast to int.
    /// </summary>
    public System.Action<int> OnHomeUpLevSucesssEvent;
    /// <summary>
    /// Keyed by the building's severceId; it can hold buildings of more than one owner, so reads
    /// filter by OwnId.
    /// </summary>
    protected Dictionary<int, NewHomePlayInfo> homePlayDic = new Dictionary<int, NewHomePlayInfo>();
    public int BaRotationNum =0;
    public NewHomePlayInfo GetCurSelectInfo
    {
        get { return CurSelectInfo; }
        set { CurSelectInfo = value; }
    }

    /// <summary>
    /// When an instance already exists, its handlers are removed before Init registers them again,
    /// so each message is handled once. A new instance is returned without being stored on _main.
    /// </summary>
    public static NewHomePlayMng CreateNew(MainPlayerMng _main)
    {
        if (_main.newhomePlayMng == null)
        {
            NewHomePlayMng newhomePlay = new NewHomePlayMng();
            newhomePlay.Init(_main);

            return newhomePlay;
        }

        _main.newhomePlayMng.UnRegist();
        _main.newhomePlayMng.Init(_main);
        return _main.newhomePlayMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        CurSelectInfo = null;
        homePlayDic.Clear();

        MsgHander.Regist(53872, S2C_GetHomeBuildingInfo);
        MsgHander.Regist(61461, S2C_HomeUpLevSuccess); 
    }

    protected void UnRegist()
    {
        CurSelectInfo = null;
        curChackHomeOwnerId = 0;
        homePlayDic.Clear();

        MsgHander.UnRegist(53872, S2C_GetHomeBuildingInfo);
        MsgHander.UnRegist(61461, S2C_HomeUpLevSuccess); 
    }

    //判断当前是否自己在看 -以及当前主城类型
    public bool IsPlayerMySelf
    {
        get
        {
            // Reports true when no owner is set (0) or the owner is the main player, and caches
            // the answer in isPlayerMySelf.
            return isPlayerMySelf = curChackHomeOwnerId == 0 || curChackHomeOwnerId == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID ? true : false;
        }
    }
    //设置当前选择地块
    public void SetCurSelectInfo(HomeBulidType _type)
    {
        // Every building is scanned, so with several matches the last one enumerated is selected;
        // with no match the selection stays unchanged.
        foreach (var item in homePlayDic.Values)
        {
            if (item.HomeBuildingType == _type)
            {
                CurSelectInfo = item;
            }
        }

    }

    #region 网络消息相关
    /// <summary>
    /// 查看地图时发送的座位信息
    /// </summary>
    protected void S2C_GetHomeBuildingInfo(Pt _pt)
    {
        pt_home_building_list_d270 pt = _pt as pt_home_building_list_d270;
        if (pt != null)
        {
            // Recorded before the loop so RefreshRedPoint filters by this owner.
            curChackHomeOwnerId = pt.uid;
            for (int i = 0, length = pt.building_list.Count; i < length; i++)
            {
                NewHomePlayData data = new NewHomePlayData(pt.building_list[i], pt.uid);
                // Existing entries are updated in place, so references held elsewhere, such as
                // CurSelectInfo, stay valid. Buildings missing from the list are not removed.
                if (!homePlayDic.ContainsKey(data.severceId))
                {
                    NewHomePlayInfo info = new NewHomePlayInfo(data);
                    homePlayDic[data.severceId] = info;
                }
                else
                {
                    homePlayDic[data.severceId].UpdateServerData(data);
                }
            }
            // Runs before the event so handlers see the current red point state.
            RefreshRedPoint();
            if (OnHomeInfoEvent != null)
            {
                OnHomeInfoEvent();
            }
        }

    }

    protected void S2C_HomeUpLevSuccess(Pt _pt)
    {
        pt_building_upgrade_complete_f015 pt = _pt as pt_building_upgrade_complete_f015;
        if (pt != null)
        {         
            if (OnHomeUpLevSucesssEvent != null)
            {
                OnHomeUpLevSucesssEvent((int)pt.id);
            }
        }
    }
    #endregion



    #region 请求

    //请求建筑列表 查看地图  配置表初始进入
    public void C2S_AskHomeInfoList(ulong _uid)
    {
        // Each request wraps an action code with up to two ulong arguments; int ids are widened to
        // ulong.
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 13000, data = _uid });
    }
    //邀请好友进入砚台心得讨论
    public void C2S_AskHomeMeetOpen(ulong _uid)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 11021, data = _uid });
    }
    //邀请下属进入HomeMeet
    public void C2S_InvitationkPlayerTakeMeet()
    {
        NetMsgMng.SendMsg(new pt_action_d002 { action = 11030 });
    }
    //请求开始研讨
    public void C2S_AskHomeTakeMeet(ulong _one, ulong _two)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012 { action = 11022, data_One = _one, data_Two = _two });
    }
    //请求领取讨论奖励
    public void C2S_AskHomeMeetReward(ulong _uid)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 11023, data = _uid });
    }

    //请求自动领取
    public void C2S_AskHomeBulidReward(ulong _uid)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 11027, data = _uid });
    }


    //一键遣返兵生产
    public void C2S_AskQucikFinishedProduction(ulong _uid)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 11031, data = _uid });
    }

    //请求装饰物扣取材料升级
    public void C2S_AskHomeUpLev(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 13002, data = (ulong)_id });
    }

    //请求使用道具升级装饰物
    public void C2S_AskHomeQuickUpLev(int _uid)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 11024, data = (ulong)_uid });
    }

    //请求给装饰物装配将领
    public void C2S_AskAddHeroIn(ulong _one, ulong _two)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012 { action = 11025, data_One = _one, data_Two = _two });
    }

    //请求卸下
    public void C2S_AskRemoveHero(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 11026, data = (ulong)_id });
    }

    //属性升级
    public void C2S_AskUpAttrLev(ulong _one, ulong _two)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012 { action = 11028, data_One = _one, data_Two = _two });
    } 
    #endregion


    /// <summary>
    /// Builds a new dictionary with the same keys and info objects; it is empty when the uid owns
    /// nothing cached.
    /// </summary>
    public Dictionary<int, NewHomePlayInfo> GetBuildingDicByUid(ulong _uid)
    {
        Dictionary<int, NewHomePlayInfo> value = new Dictionary<int, NewHomePlayInfo>();
        foreach (var item in homePlayDic)
        {
            if (item.Value.OwnId == _uid)
            {
                value[item.Key] = item.Value;
            }
        }

        return value;
    }

    /// <summary>
    /// Searches all owners and returns the last RULING building enumerated, or null if none is
    /// cached.
    /// </summary>
    public NewHomePlayInfo GetBuildingRuling()
    {
        NewHomePlayInfo value = null;
        foreach (var item in homePlayDic)
        {
            if (item.Value.HomeBuildingType == HomeBulidType.RULING)
            {
                value = item.Value;
            }
        }
        return value;
    }



    private void RefreshRedPoint()
    {
        Dictionary<int, NewHomePlayInfo> ownInfo = GetBuildingDicByUid(curChackHomeOwnerId);
        bool ruling = false;
        bool farm = false;
        bool gold = false;
        bool tactical = false;
        foreach (var item in ownInfo.Values)
        {
            // When another player's home is viewed, every flag stays false and the red point is
            // removed.
            if (IsPlayerMySelf)
            {
                // Types other than these four never light the red point. A later building of the
                // same type overwrites an earlier result.
                switch (item.HomeBuildingType)
                {
                    case HomeBulidType.RULING:
                        ruling = IsRedRuling(item);
                        break;
                    case HomeBulidType.QUARTS:
                        gold = IsRedGold(item);
                        break;
                    case HomeBulidType.FARM:
                        farm = IsRedFarm(item);
                        break;
                    case HomeBulidType.TACTICAL:
                        tactical = IsRedTactical(item);
                        break;
                }
            }
        }

        if (ruling || farm || gold || tactical)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Home);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Home);
        }
    }


    //主城红点判断
    private bool IsRedRuling(NewHomePlayInfo curinfo)
    {
        bool isRed = curinfo.BuildRedPointIsShow;
        // Example: HomeState 4 with BuildRedPointIsShow true gives true, while HomeState 1 or 2
        // never lights the point.
        bool clears = curinfo.HomeState != 1 && curinfo.HomeState != 2 && isRed;//是否有空闲的将领可加入
        bool star = curinfo.HomeState == 3; //有人邀请开始研讨
        bool start = curinfo.HomeState == 0; //是否开启 砚 台
        return start || star || clears;
    }
    //农田红点判断
    private bool IsRedFarm(NewHomePlayInfo curinfo)
    {
        // Any of the three conditions lights the point, for example a building with GetNum 3 even
        // when nothing else is pending.
        bool _getNum = curinfo.GetNum > 0;
        bool _bRedFarm = curinfo.BuildRedPointIsShow && (curinfo.HomeState != 1);
        // Lights the point when no commander is assigned here while an acquired unused entourage
        // member exists.
        bool _isRed = curinfo.CommanderList.Count == 0 && GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist().Count > 0;
        return _getNum || _bRedFarm || _isRed;
    }
    //矿场红点判断
    private bool IsRedGold(NewHomePlayInfo curinfo)
    {
        bool _getNum = curinfo.GetNum > 0;
        bool _bRedFarm = curinfo.BuildRedPointIsShow && (curinfo.HomeState != 1);
        // Same rules as IsRedFarm.
        bool _isRed = curinfo.CommanderList.Count == 0 && GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist().Count > 0;
        return _getNum || _bRedFarm || _isRed;
    }
    //军校红点判断
    private bool IsRedTactical(NewHomePlayInfo curinfo)
    {
        // Has no GetNum or commander check, unlike farm and mine.
        bool _bRedFarm = curinfo.BuildRedPointIsShow && (curinfo.HomeState != 1);
        bool _isRed = curinfo.WarCollegeStudyIsShow;
        return _bRedFarm || _isRed;
    }


}
