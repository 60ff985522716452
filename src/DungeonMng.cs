/*
 * Keeps the client's copy of dungeon state sent by the server and sends the player's dungeon
 * requests back to it. Init registers ten message handlers and resets the state. CreateNew reuses
 * an existing instance by calling UnRegist before Init, so no handler is registered twice. Each
 * S2C handler updates the dictionaries, lists or counters it owns and then raises the matching
 * Action so listeners can refresh. The matching messages carry a sort field: 1 takes the
 * dungeon-group path and 2 takes the battle-match path. The C2S methods fill an action packet and
 * send it through NetMsgMng, and several of them first record the chosen dungeon and its group.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 副本相关管理类.
/// </summary>
public class DungeonMng
{
    /// <summary>
    /// 封装字典内
    /// </summary>
    protected Dictionary<int, DungeonInfo> dungeonInfoDictionary = new Dictionary<int, DungeonInfo>();

    /// <summary>
    /// 我们提供的副本列表更新委托.
    /// </summary>
    public Action OnDungeonInfoListUpdate;

    /// <summary>
    /// 副本挑战次数更新.
    /// </summary>
    public Action OnDungeonResetUpdate;

    /// <summary>
    /// 能进行扫荡的副本列表.
    /// </summary>
    protected List<int> canSweepDungeonList = new List<int>();

    /// <summary>
    /// 当前要扫荡的副本的ID
    /// </summary>
    protected int curDungeonSweepID;

    /// <summary>
    /// 副本扫荡奖励列表
    /// </summary>
    public List<EquipmentInfo> dungeonSweepList = new List<EquipmentInfo>();

    /// <summary>
    /// 副本扫荡的事件
    /// </summary>
    public Action OnDungeonSweepUpdate;

    /// <summary>
    /// 场景id
    /// </summary>
    public int dungenSceneId = 0;

    /// <summary>
    /// 是否在副本场景，用于强制两人交互.
    /// </summary>
    public bool isDungenScene = false;

    /// <summary>
    /// 当前副本状态.
    /// </summary>
    public DungeonsType curDungeonsType = DungeonsType.BREAK;

    /// <summary>
    /// 当前副本倒计时时间（秒）.
    /// </summary>
    protected int dungeonTime = -1;

    /// <summary>
    /// 副本倒计时客户端同步时间（秒）.
    /// </summary>
    protected int synchroTime;

    /// <summary>
    /// 副本倒计时更新.
    /// </summary>
    public Action OnDungeonTimeUpdate;

    /// <summary>
    /// 试炼副本波数记录.
    /// </summary>
    protected int expTrialWave;

    /// <summary>
    /// 试炼副本波数更新.
    /// </summary>
    public Action OnExpTrialWaveUpdate;

    /// <summary>
    /// 副本匹配列表
    /// </summary>
    protected Dictionary<int, int> dgMatchIDDic = new Dictionary<int, int>();

    /// <summary>
    /// 副本匹配人数列表
    /// </summary>
    protected FDictionary dgMatchPlayerDic = new FDictionary();

    /// <summary>
    /// 副本匹配ID.
    /// </summary>
    protected int matchDGGroupID = -10;

    /// <summary>
    /// 副本ID.
    /// </summary>
    protected int diffID = -10;

    /// <summary>
    /// 已准备成功的玩家名列表.
    /// </summary>
    protected List<string> matchReadySuccList = new List<string>();

    /// <summary>
    /// 副本匹配中.
    /// </summary>
    public Action OnDungeonMatchUpdate;

    /// <summary>
    /// 副本匹配成功.
    /// </summary>
    protected int matchSuccGroupID;

    /// <summary>
    /// 副本成功匹配的玩家名.
    /// </summary>
    public Action OnDGMatchPlayerUpdate;

    /// <summary>
    /// 停止副本匹配.
    /// </summary>
    public Action OnStoptMatchUpdate;

    /// <summary>
    /// 副本匹配取消.
    /// </summary>
    public Action OnMatchReadyCancleUpdate;

    /// <summary>
    /// 匹配对战模式中已准备成功的玩家名.
    /// </summary>
    protected string matchReadySuccName;

    /// <summary>
    /// 玩家准备副本匹配成功.
    /// </summary>
    public Action OnMatchReadySuccUpdate;

    /// <summary>
    /// 清除匹配成功缓存更新.
    /// </summary>
    public Action OnClearMatchInfoEvent;

    /// <summary>
    /// 对战匹配中.
    /// </summary>
    protected int matchBattleID;

    /// <summary>
    /// 对战匹配成功.
    /// </summary>
    public Action OnSuccMatchBattleUpdate;

    /// <summary>
    /// 对战匹配队列或者准备界面取消.
    /// </summary>
    public Action OnCancleBattleMatchUpdate;

    /// <summary>
    /// 对战模式匹配准备界面更新.
    /// </summary>
    public Action OnBattleSureInfoUpdate;

    /// <summary>
    /// 匹配成功界面一打开就被收回，设置打开匹配成功界面
    /// </summary>
    protected bool isNeedOpenDungeonReady = false;
    /// <summary>
    /// Set by S2C_MatchSucc (sort 1) when a LoadingWnd is open and the ready UI cannot be switched
    /// to yet. Nothing in this class clears it, so whoever opens the ready UI later must reset it.
    /// </summary>
    public bool IsNeedOpenDungeonReady
    {
        get { return isNeedOpenDungeonReady; }
        set { isNeedOpenDungeonReady = value; }
    }

    /// <summary>
    /// Same deferral as IsNeedOpenDungeonReady, but for the BATTLESURE UI requested by a sort 2
    /// match success.
    /// </summary>
    protected bool isNeedOpenBattleReady = false;
    public bool IsNeedOpenBattleReady
    {
        get { return isNeedOpenBattleReady; }
        set { isNeedOpenBattleReady = value; }
    }

    /// <summary>
    /// 能进行扫荡的副本列表.
    /// </summary>
    public List<int> CanSweepDungeonList
    {
        get { return canSweepDungeonList; }
    }

    /// <summary>
    /// 获取当前选择的副本是个.
    /// </summary>
    public int CurDungeonSweepID
    {
        get { return curDungeonSweepID; }
        set { curDungeonSweepID = value; }
    }

    /// <summary>
    /// 地图上副本点击时，保存副本对象
    /// </summary>
    public DungeonRef curDungeonRef = null;

    /// <summary>
    /// 当前副本站时间.
    /// </summary>
    public int DungeonTime { get { return dungeonTime; } set { dungeonTime = value; } }

    /// <summary>
    /// 副本倒计时时间的客户端同步时间.
    /// </summary>
    public int SynchroTime { get { return synchroTime; } set { synchroTime = value; } }

    /// <summary>
    /// 获取试炼波数.
    /// </summary>
    public int ExpTrialWave { get { return expTrialWave; } set { expTrialWave = value; } }

    /// <summary>
    /// 副本匹配ID.
    /// </summary>
    public int MatchDGGroupID { get { return matchDGGroupID; } set { matchDGGroupID = value; } }

    /// <summary>
    /// 获取副本ID.
    /// </summary>
    public int DiffID { get { return diffID; } set { diffID = value; } }

    /// <summary>
    /// 副本自动匹配的ID.
    /// </summary>
    public Dictionary<int, int> DGMatchIDDic { get { return dgMatchIDDic; } }

    /// <summary>
    /// 对应匹配ID所需要匹配的人数.
    /// </summary>
    public FDictionary DGMatchPlayerDic { get { return dgMatchPlayerDic; } }

    /// <summary>
    /// 副本自动匹配成功的ID.
    /// </summary>
    public int MatchSuccGroupID { get { return matchSuccGroupID; } set { matchSuccGroupID = value; } }

    /// <summary>
    /// 匹配对战模式中已准备成功的玩家名.
    /// </summary>
    public string MatchReadySuccName { get { return matchReadySuccName; } set { matchReadySuccName = value; } }

    /// <summary>
    /// 匹配对战模式中已准备成功的玩家名的列表.
    /// </summary>
    public List<string> MatchReadySuccList { get { return matchReadySuccList; } }

    /// <summary>
    /// 对战匹配的ID.
    /// </summary>
    public int MatchBattleID { get { return matchBattleID; } set { matchBattleID = value; } }

    /// <summary>
    /// 正在匹配的对战ID列表.
    /// </summary>
    public List<int> MatchBattleIDList { get { return matchBattleIDList; } }

    /// <summary>
    /// 当前副本组ID
    /// </summary>
    protected int curDungeonGroupID = 1;

    /// <summary>
    /// Starts at 1 and is reset to 1 by Init and UnRegist. SetDungeonGroupID changes it only when
    /// the dungeon id has a config row; an unknown id leaves the previous group in place.
    /// </summary>
    public int CurDungeonGroupID
    {
        get { return curDungeonGroupID; }
        set { curDungeonGroupID = value; }
    }

    /// <summary>
    /// 卡牌玩法的ID.
    /// </summary>
    protected List<int> matchBattleIDList = new List<int>();

	/// <summary>
	/// 打开地图上的副本信息.
	/// </summary>
    public Action OnOpenMapdungeoninfo;

    /// <summary>
    /// 创建并初始化.
    /// </summary>
    public static DungeonMng CreateNew()
    {
        // On first creation a new instance is built and initialised. Otherwise the existing
        // instance is unregistered and then initialised again. UnRegist and Init do not touch the
        // Action fields, so subscribers stay attached to the returned instance.
        if (GameCenter.dungeonMng == null)
        {
            DungeonMng dungeonMng = new DungeonMng();

            dungeonMng.Init();

            return dungeonMng;
        }
        else
        {
            GameCenter.dungeonMng.UnRegist();

            GameCenter.dungeonMng.Init();

            return GameCenter.dungeonMng;
        }
    }

    /// <summary>
    /// Keys are the group_id values from the most recent S2C_GotDGFreeNum message. Null means that
    /// group was absent from that message or no message has arrived yet.
    /// </summary>
    public DungeonInfo GetDungeonInfoById(int _id)
    {
        if (dungeonInfoDictionary.ContainsKey(_id))
        {
            return dungeonInfoDictionary[_id];
        }
        return null;
    }

    /// <summary>
    /// 注册消息.
    /// </summary>
    protected void Init()
    {
        // Every Regist here has a matching UnRegist with the same id and handler. Calling Init a
        // second time without UnRegist in between would register each handler again.
        MsgHander.Regist(53766, S2C_GotDGFreeNum);
        MsgHander.Regist(53783, S2C_StartMatch);
        MsgHander.Regist(53781, S2C_StoptMatch);
        MsgHander.Regist(53784, S2C_MatchSucc);
        MsgHander.Regist(53782, S2C_MatchReadyCancle);
        MsgHander.Regist(53785, S2C_MatchReadySucc);
        MsgHander.Regist(54017, S2C_MatchFinishClearCaches);
        MsgHander.Regist(53795, S2C_GotDGTime);
        MsgHander.Regist(53796, S2C_GotExpTrialWaveNum);
        MsgHander.Regist(57639, S2C_GotDungeonSweepReward);

        // The -10 values are the same starting values the fields are declared with. Init does not
        // reset curDungeonsType, dungenSceneId or curDungeonRef; on the CreateNew reuse path,
        // UnRegist has already reset them just before this. dungeonTime is reset by neither
        // method.
        this.CurDungeonGroupID = 1;
        this.CurDungeonSweepID = 0;
        this.MatchBattleID = 0;
        matchBattleIDList.Clear();
        this.MatchDGGroupID = -10;
        this.DiffID = -10;
        this.dungeonInfoDictionary.Clear();
        this.dgMatchIDDic.Clear();
        this.dgMatchPlayerDic.Clear();
        this.matchReadySuccList.Clear();
        this.canSweepDungeonList.Clear();
        this.dungeonSweepList.Clear();
    }

    /// <summary>
    /// 反注册所有消息.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(53766, S2C_GotDGFreeNum);
        MsgHander.UnRegist(53783, S2C_StartMatch);
        MsgHander.UnRegist(53781, S2C_StoptMatch);
        MsgHander.UnRegist(53784, S2C_MatchSucc);
        MsgHander.UnRegist(53782, S2C_MatchReadyCancle);
        MsgHander.UnRegist(53785, S2C_MatchReadySucc);
        MsgHander.UnRegist(54017, S2C_MatchFinishClearCaches);
        MsgHander.UnRegist(53795, S2C_GotDGTime);
        MsgHander.UnRegist(53796, S2C_GotExpTrialWaveNum);
        MsgHander.UnRegist(57639, S2C_GotDungeonSweepReward);

        // Besides removing the handlers, UnRegist resets the same state as Init, and it also
        // resets the current type, the scene id and the map selection.
        this.dungeonInfoDictionary.Clear();
        this.dgMatchIDDic.Clear();
        this.dgMatchPlayerDic.Clear();
        this.matchReadySuccList.Clear();
        this.canSweepDungeonList.Clear();
        this.dungeonSweepList.Clear();
        this.curDungeonsType = DungeonsType.BREAK;
        this.CurDungeonGroupID = 1;
        this.CurDungeonSweepID = 0;
        this.MatchDGGroupID = -10;
        matchBattleIDList.Clear();
        this.DiffID = -10;
        this.MatchBattleID = 0;
        this.dungenSceneId = 0;
        curDungeonRef = null;
    }

    /// <summary>
    /// 打开副本列表.
    /// </summary>
    public void OpenDungeonWndByType(DungeonsType _type, GUIType _baseType = GUIType.NONE)
    {
        // Stored before the UI switch, so the type is already set when the ADVENTURE UI is opened.
        curDungeonsType = _type;

        GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE, _baseType);
    }

    #region S2C 消息处理区域.

    /// <summary>
    /// 获取到副本免费次数信息.
    /// </summary>
    protected void S2C_GotDGFreeNum(Pt _info)
    {
        pt_copy_times_d206 vNetData = _info as pt_copy_times_d206;
        if (vNetData != null)
        {
            // The dictionary is cleared first, so each message replaces the whole set. The Update
            // branch is reached only when one message repeats a group_id; the later entry then
            // updates the object built from the earlier one.
            dungeonInfoDictionary.Clear();
            for (int i = 0, imax = vNetData.copys.Count; i < imax; ++i)
            {
                copy_times vElement = vNetData.copys[i];
                if (!dungeonInfoDictionary.ContainsKey((int)vElement.group_id))
                {
                    dungeonInfoDictionary[(int)vElement.group_id] = new DungeonInfo(vElement);
                }
                else
                {
                    dungeonInfoDictionary[(int)vElement.group_id].Update(vElement);
                }
            }

           // The sweepable list is also replaced as a whole by the message's passed ids.
           canSweepDungeonList.Clear();
            for (int i = 0; i < vNetData.passed.Count; ++i)
            {
                canSweepDungeonList.Add((int)vNetData.passed[i]);
            }

            // Runs after the dictionary is rebuilt because DungeonRedPoint reads free counts from
            // it. The world boss manager may not exist yet, so it is null-checked.
            DungeonRedPoint();
            if (GameCenter.worldBossDungeonMng != null)
            {
                GameCenter.worldBossDungeonMng.RefreshRedPoint();
            }

            if (OnDungeonInfoListUpdate != null)
            {
                OnDungeonInfoListUpdate();
            }
        }
    }

    /// <summary>
    /// 玩家申请的自动匹配成功.
    /// </summary>
    protected void S2C_StartMatch(Pt _info)
    {
        pt_start_match_d217 vNetData = _info as pt_start_match_d217;
        if (vNetData != null)
        {
            // The config maps the dungeon id to its group, and dgMatchIDDic stores group to
            // dungeon id. Only the first id per group is kept. Example: a start for id 1003 in
            // group 2 stores [2]=1003; a later start for 1004 in the same group leaves [2]=1003
            // but sets DiffID to 1004. When the config row is missing, no state changes and no
            // event fires.
            if (vNetData.sort == 1)
            {
                DungeonRef vRef = ConfigMng.Instance.GetDungeonRef((int)vNetData.id);
                if (vRef != null)
                {
                    MatchDGGroupID = vRef.dugnengroupID;
                    DiffID = (int)vNetData.id;

                    if (!dgMatchIDDic.ContainsKey(MatchDGGroupID))
                    {
                        dgMatchIDDic.Add(MatchDGGroupID, DiffID);
                    }

                    if (OnDungeonMatchUpdate != null)
                    {
                        OnDungeonMatchUpdate();
                    }
                }
                else
                {
                    Debug.LogError("副本表中找不到id为：" + (int)vNetData.id + " 的配置，请找策划人员王明配置。");
                }
            }
            else if (vNetData.sort == 2)
            {
                // The battle id is appended at most once, but OnSuccMatchBattleUpdate fires on
                // every such message, repeats included.
                MatchBattleID = (int)vNetData.id;

                if (!matchBattleIDList.Contains(MatchBattleID))
                {
                    matchBattleIDList.Add(MatchBattleID);
                }

                if (OnSuccMatchBattleUpdate != null)
                {
                    OnSuccMatchBattleUpdate();
                }
            }
        }
    }

    /// <summary>
    /// 玩家申请的停止自动匹配成功.
    /// </summary>
    protected void S2C_StoptMatch(Pt _info)
    {
        pt_stop_match_d215 vNetData = _info as pt_stop_match_d215;
        if (vNetData != null)
        {
            if (vNetData.sort == 1)
            {
                // The group to remove is looked up from config, and OnStoptMatchUpdate fires
                // whether or not an entry was actually removed.
                DungeonRef vRef = ConfigMng.Instance.GetDungeonRef((int)vNetData.id);
                if (vRef != null)
                {
                    MatchDGGroupID = vRef.dugnengroupID;
                }
                else
                {
                    Debug.LogError("副本表中找不到id为：" + (int)vNetData.id + " 的配置，请找策划人员王明配置。");
                }

                if (dgMatchIDDic.ContainsKey(MatchDGGroupID))
                {
                    dgMatchIDDic.Remove(MatchDGGroupID);
                }

                if (OnStoptMatchUpdate != null)
                {
                    OnStoptMatchUpdate();
                }
            }
            else if (vNetData.sort == 2)
            {
                // MatchBattleID is set only long enough to find and remove that id, then set back
                // to 0 so no battle match is current.
                MatchBattleID = (int)vNetData.id;

                if (matchBattleIDList.Contains(MatchBattleID))
                {
                    matchBattleIDList.Remove(MatchBattleID);
                }
                MatchBattleID = 0;

                if (OnCancleBattleMatchUpdate != null)
                {
                    OnCancleBattleMatchUpdate();
                }
            }
        }
    }

    /// <summary>
    /// 收到副本自动匹配成功的消息.
    /// </summary>
    protected void S2C_MatchSucc(Pt _info)
    {
        pt_match_succ_d218 vNetData = _info as pt_match_succ_d218;

        // These two calls run before the packet type is checked, so they apply to every message
        // arriving under this id.
        GameCenter.curMainPlayer.GoNormal();
        GameCenter.curMainPlayer.StopForCheckMsg();

        if (vNetData != null)
        {
            if (vNetData.sort == 1)
            {
                // The ready UI is opened at once only when no LoadingWnd exists; otherwise the
                // flag records that it should be opened later.
                if (GameCenter.uIMng.GetGui<LoadingWnd>(string.Empty) == null)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONREADY);
                }
                else
                {
                    IsNeedOpenDungeonReady = true;
                }

                int vCount = vNetData.memebers.Count;

                DungeonRef vRef = ConfigMng.Instance.GetDungeonRef((int)vNetData.id);
                if (vRef != null)
                {
                    MatchSuccGroupID = vRef.dugnengroupID;
                }
                else
                {
                    Debug.LogError("副本表中找不到id为：" + (int)vNetData.id + " 的配置，请找策划人员王明配置。");
                }

                if (vCount > 0)
                {
                    for (int i = 0; i < vCount; ++i)
                    {
                        match_succ_list vElement = vNetData.memebers[i];

                        // Matched players are keyed by name, and a name already present keeps its
                        // first entry. This dictionary is emptied only by
                        // S2C_MatchFinishClearCaches, Init or UnRegist.
                        if (!dgMatchPlayerDic.ContainsKey(vElement.name))
                        {
                            dgMatchPlayerDic[vElement.name] = new DungeonInfo(vElement);
                        }
                    }
                }

                if (OnDGMatchPlayerUpdate != null)
                {
                    OnDGMatchPlayerUpdate();
                }
            }
            else if (vNetData.sort == 2)
            {
                // Battle matches follow the same deferral rule, using the BATTLESURE UI and its
                // own flag.
                if (GameCenter.uIMng.GetGui<LoadingWnd>(string.Empty) == null)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.BATTLESURE);
                }
                else
                {
                    IsNeedOpenBattleReady = true;
                }

                if (OnBattleSureInfoUpdate != null)
                {
                    OnBattleSureInfoUpdate();
                }
            }
        }
    }

    /// <summary>
    /// 通知副本匹配准备界面需要关闭.
    /// </summary>
    protected void S2C_MatchReadyCancle(Pt _info)
    {
        pt_match_ready_cancel_d216 vNetData = _info as pt_match_ready_cancel_d216;
        if (vNetData != null)
        {
            // Only the ready UI and the ready-player list are reset here; the match queue and
            // matched players are kept.
            GameCenter.uIMng.HideGUI(GUIType.DUNGEONREADY);

            matchReadySuccList.Clear();

            if (OnMatchReadyCancleUpdate != null)
            {
                OnMatchReadyCancleUpdate();
            }
        }
    }

    /// <summary>
    /// 玩家副本匹配准备成功，收到FB/卡牌跨服匹配房间验证成功消息
    /// </summary>
    protected void S2C_MatchReadySucc(Pt _info)
    {
        pt_submit_ready_d219 vNetData = _info as pt_submit_ready_d219;
        if (vNetData != null)
        {
            MatchReadySuccName = vNetData.name;

            // A name is added to the list once, while MatchReadySuccName always holds the latest
            // name, repeats included.
            if (!matchReadySuccList.Contains(MatchReadySuccName))
                matchReadySuccList.Add(MatchReadySuccName);

            if (OnMatchReadySuccUpdate != null)
            {
                OnMatchReadySuccUpdate();
            }
        }
    }

    /// <summary>
    /// 清理副本匹配成功的缓存.
    /// </summary>
    protected void S2C_MatchFinishClearCaches(Pt _info)
    {
        pt_match_finish_d301 vNetData = _info as pt_match_finish_d301;
        if (vNetData != null)
        {
            // All match caches are emptied together. MatchDGGroupID, DiffID and MatchSuccGroupID
            // keep their last values.
            dgMatchIDDic.Clear();
            dgMatchPlayerDic.Clear();
            matchReadySuccList.Clear();
            this.MatchBattleID = 0;
            matchBattleIDList.Clear();

            if (OnClearMatchInfoEvent != null)
            {
                OnClearMatchInfoEvent();
            }
        }
    }

    /// <summary>
    /// 副本倒计时时间更新.
    /// </summary>
    protected void S2C_GotDGTime(Pt _info)
    {
        pt_copy_exist_time_d223 vNetData = _info as pt_copy_exist_time_d223;

        if (vNetData != null)
        {
            // SynchroTime is the absolute end time: the seconds left plus the current time.
            // Example: time_len 300 at CurTime 1000 gives 1300, so SynchroTime minus the current
            // time gives the seconds left at any later moment.
            DungeonTime = vNetData.time_len;

            SynchroTime = DungeonTime + GameCenter.mainPlayerMng.CurTime;

            if (OnDungeonTimeUpdate != null)
            {
                OnDungeonTimeUpdate();
            }
        }
    }

    /// <summary>
    /// 每个试炼副本波数.
    /// </summary>
    protected void S2C_GotExpTrialWaveNum(Pt _info)
    {
        pt_crowd_num_d224 vNetData = _info as pt_crowd_num_d224;
        
        if (vNetData != null)
        {
            // The wave count is overwritten, not added to, on each message.
            ExpTrialWave = vNetData.num;

            if (OnExpTrialWaveUpdate != null)
            {
                OnExpTrialWaveUpdate();
            }
        }
    }

    /// <summary>
    /// 副本扫荡奖励得到.
    /// </summary>
    protected void S2C_GotDungeonSweepReward(Pt _info)
    {
        pt_ret_fast_copy_e127 vNetData = _info as pt_ret_fast_copy_e127;
        // Cleared before the null check, so rewards from an earlier sweep never carry over.
        dungeonSweepList.Clear();
        if (vNetData != null)
        {
            // When the id has no entry, only the dungeon info update is skipped; the rewards are
            // still built and shown.
            if(!dungeonInfoDictionary.ContainsKey((int)vNetData.id))
            {
                Utils.DebugLog("副本列表中找不到ID为"+vNetData.id+"的对象，修改状态失败!");
            }
            else
            {
                DungeonInfo vDungeonInfo = dungeonInfoDictionary[(int)vNetData.id];
                if (vDungeonInfo != null)
                {
                    vDungeonInfo.Update(vNetData);
                }
            }
            for (int i = 0; i < vNetData.items.Count; i++)
            {
                // Each reward item becomes a preview EquipmentInfo, with item_lev used as the
                // quality.
                int vItemID = (int)vNetData.items[i].item_id;
                int vItemNum = (int)vNetData.items[i].item_num;
                int vQuality = (int)vNetData.items[i].item_lev;
                dungeonSweepList.Add(new EquipmentInfo(vItemID, vItemNum, EquipmentBelongTo.PREVIEW, vQuality));
            }
            if (dungeonSweepList != null)
            {
                // The gift type is set before the list is handed on. The reward display runs only
                // when the current game stage is a PlayGameStage.
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;

                PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
                if (playGameStage != null)
                {
                    playGameStage.RandomBoxReward(dungeonSweepList);
                }
            }
            if (OnDungeonSweepUpdate != null)
            {
                OnDungeonSweepUpdate();
            }
        }
    }
    #endregion S2C 消息处理区域结束.

    #region C2S 消息发送区域.

    /// <summary>
    /// 申请副本次数信息.
    /// </summary>
    public void C2S_RequestGuildDGFreeNum()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        // Sends the same action packet as C2S_RequestDGFreeNum.
        vNetData.action = 15;

        NetMsgMng.SendMsg(vNetData);
    }
    public void C2S_RequestDGFreeNum()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        vNetData.action = 15;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 副本按单人模式匹配直接进入副本.
    /// </summary>
    public void C2S_RequestSingleIntoDG(int _id)
    {
        // The scene id is recorded only when config exists. The sweep id and the group are both
        // set before sending, so the local state already names the requested dungeon.
        DungeonRef vRef = ConfigMng.Instance.GetDungeonRef(_id);
        if (vRef != null)
        {
            dungenSceneId = vRef.dungeonScene;
        }

        CurDungeonSweepID = _id;
        SetDungeonGroupID(CurDungeonSweepID);

        pt_action_int_d003 vNetData = new pt_action_int_d003();

        vNetData.action = 16;
        vNetData.data = (ulong)_id;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 重置副本次数.
    /// </summary>
    public void C2S_RequestResetDG(int _id)
    {
        // The dungeon id travels as the packet's ulong data.
        pt_action_int_d003 vNetData = new pt_action_int_d003();

        vNetData.action = 18;
        vNetData.data = (ulong)_id;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 申请副本匹配.
    /// </summary>
    public void C2S_RequestMatch(int _id)
    {
        // Unlike the action packets, the match request carries the id as a uint.
        pt_req_match_d214 vNetData = new pt_req_match_d214();

        vNetData.id = (uint)_id;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 取消匹配队列中的副本.
    /// </summary>
    public void C2S_MatchQueueCancle(int _sort, int _id)
    {
        pt_action_two_int_d012 vNetData = new pt_action_two_int_d012();

        vNetData.action = 21;
        // The queue is identified by a sort and id pair; IsAbandonDungeonMatch cancels with sort
        // 1.
        vNetData.data_One = (ulong)_sort;
        vNetData.data_Two = (ulong)_id;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 副本匹配准备界面中取消.
    /// </summary>
    public void C2S_MatchReadyWndCancle()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        vNetData.action = 22;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 副本匹配准备界面中准备.
    /// </summary>
    public void C2S_MatchReadyWndReady()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        vNetData.action = 23;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 玩家继续申请副本挑战.
    /// </summary>
    public void C2S_RequestQuitDG()
    {
        int action = 17;

        // The countdown is put back to its starting value of -1 before the request is sent.
        DungeonTime = -1;

        pt_action_d002 vNetData = new pt_action_d002();
        vNetData.action = action;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 请求副本扫荡.
    /// </summary>
    public void C2S_RequestDgSweep(int _dungeonID)
    {
        CurDungeonSweepID = _dungeonID;
        SetDungeonGroupID(CurDungeonSweepID);

        pt_action_two_int_d012 vNetData = new pt_action_two_int_d012();

        // data_One carries the dungeon id and data_Two is always 1.
        vNetData.action = 8036;//请求副本扫荡.
        vNetData.data_One = (ulong)_dungeonID;
        vNetData.data_Two = 1;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 玩家点击挑战世界boss.
    /// </summary>
    public void C2S_ChalengeBoss()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        vNetData.action = 8015;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 副本中扣钱购买回合.
    /// </summary>
    public void C2S_RequestBuyDungeon(ulong _id)
    {
        pt_action_int_d003 vNetData = new pt_action_int_d003();

        // The id is passed through unchanged as the packet data.
        vNetData.action = 11005;
        vNetData.data = _id;

        NetMsgMng.SendMsg(vNetData);
    }

    #endregion C2S 消息发送区域结束.

    /// <summary>
    /// 玩家结算结束之后点击关闭.
    /// </summary>
    public void C2S_FinishSettlement()
    {
        // A win subtracts 1 from the player's DungeonID before the trigger lookup. Example:
        // DungeonID 12 looks up 11 after a win and 12 after a loss. When a trigger exists, the
        // player enters it and action 8016 is not sent.
        int vWinValue = GameCenter.settlementMng.DGResult == SettlementResult.Win ? 1 : 0;

        ParallelTriggerRef parallelTriggerRef = ConfigMng.Instance.GetLimboTriggerRef(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID - vWinValue);
        if (parallelTriggerRef != null)
        {
            GameCenter.limboMng.OnEnterLimbo(parallelTriggerRef.parallel);
        }
        else
        {
            pt_action_d002 vNetData = new pt_action_d002();

            vNetData.action = 8016;

            NetMsgMng.SendMsg(vNetData);
        }
    }

    /// <summary>
    /// 设置副本组ID
    /// </summary>
    /// <param name="_dungeonID"></param>
    public void SetDungeonGroupID(int _dungeonID)
    {
        // An id without config leaves CurDungeonGroupID unchanged.
        DungeonRef vRef = ConfigMng.Instance.GetDungeonRef(_dungeonID);
        if (vRef != null)
        {
            CurDungeonGroupID = vRef.dugnengroupID;
        }
    }

    /// <summary>
    /// 是否正在副本匹配队列中.
    /// </summary>
    public bool IsDungeonMatch()
    {
        bool vIsMatch = false;

        // Any entry at all in dgMatchIDDic counts as being in the dungeon match queue.
        if (dgMatchIDDic.Count != 0)
        {
            vIsMatch = true;
        }

        return vIsMatch;
    }

    /// <summary>
    /// 玩家是否正在队列中.
    /// </summary>
    public bool IsAbandonDungeonMatch(Action _callBack)
    {
        bool vIsMatch = IsDungeonMatch();

        if (vIsMatch)
        {
            // When queued, client message 274 is shown. Confirming cancels each listed sort 1
            // queue and then runs _callBack; declining does nothing. The method returns true
            // before the player answers, and when it returns false _callBack is never called.
            GameCenter.messageMng.AddClientMsg(274, (a) =>
                {
                    C2S_MatchQueueCancle(1, 1);
                    C2S_MatchQueueCancle(1, 2);
                    C2S_MatchQueueCancle(1, 3);
                    C2S_MatchQueueCancle(1, 4);
                    C2S_MatchQueueCancle(1, 5);
                    C2S_MatchQueueCancle(1, 6);
                    C2S_MatchQueueCancle(1, 9);
                    C2S_MatchQueueCancle(1, 10);
                    C2S_MatchQueueCancle(1, 11);
                    C2S_MatchQueueCancle(1, 12);
                    C2S_MatchQueueCancle(1, 13);
                    C2S_MatchQueueCancle(1, 14);

                    _callBack();
                },

                (b) =>
                {

                });
        }

        return vIsMatch;
    }

    /// <summary>
    /// 打开地图上副本信息
    /// </summary>
    /// <param name="_dungeonRef"></param>
    public void OpenMapDungeonWnd(DungeonRef _dungeonRef)
    {
        // The ref is stored before the event fires, so listeners can read curDungeonRef.
        curDungeonRef = _dungeonRef;
        if (OnOpenMapdungeoninfo != null)
        {
            OnOpenMapdungeoninfo();
        }
    }
    //副本中的红点
    public void DungeonRedPoint()
    {
        // Each adventure row's function value is used both as the dungeon info key and as the
        // DungeonsType. The first row meeting every condition adds the red point and returns; when
        // no row qualifies, the red point is removed.
        FDictionary fDictionary = ConfigMng.Instance.GetAdventureRefTable();
        foreach (AdventureRef element in fDictionary.Values)
        {
            DungeonInfo dungeonInfo = GetDungeonInfoById(element.function);
            DungeonRef dungeonRef = ConfigMng.Instance.GetDungeonRefTableByType((DungeonsType)element.function);
            // A type with no dungeon config is skipped.
            if (dungeonRef != null
                && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= dungeonRef.dungeonLvl
                && GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID >= dungeonRef.front
                && dungeonInfo != null
                && dungeonInfo.DGFreeNum > 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.UnderDungeon);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.UnderDungeon);
    }
}
