/*
 * Holds the client state of the maze game and exchanges its messages with the server. Init
 * registers three handlers and immediately asks for game info. The info handler creates or updates
 * curMazeGameInfo, recomputes the red-point hints and raises OnMazeGameInfoEvent. The event
 * handler stores the current event and opens the event window, and the rank handler replaces the
 * ranking. Each C2S method sends one action code, some with extra data.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 捡宝游戏管理类
/// </summary>
public class MazeGameMng
{
    #region 字段

    //当前捡宝游戏数据
    protected SingleMazeGameInfo curMazeGameInfo;
    //当前排行数据
    public List<maze_ranklist> mazeRanklist = new List<maze_ranklist>();

    #endregion

    #region 属性

    /// <summary>
    /// Null until the first info message arrives.
    /// </summary>
    public SingleMazeGameInfo CurMazeGameInfo
    {
        get { return curMazeGameInfo; }
    }

    #endregion

    #region 方法

    /// <summary>
    /// 构造管理类数据
    /// </summary>
    /// <param name="_mng"></param>
    /// <returns></returns>
    public static MazeGameMng CreateNew(MainPlayerMng _mng)
    {
        // Without a player manager nothing is created and the caller gets null.
        if (_mng == null)
        {
            Debug.LogError("主角管理类为空，构造MyFriendMng失败，程序：王小明");
            return null;
        }

        // Checks GameCenter.mazeGameMng rather than _mng; a new instance is returned but not
        // stored here.
        if (GameCenter.mazeGameMng == null)
        {
            MazeGameMng _newMazeGameMng = new MazeGameMng();
            _newMazeGameMng.Init(_mng);
            return _newMazeGameMng;
        }

        // Unregistering before Init keeps handlers from being registered twice on reuse; Init also
        // sends the info request again.
        GameCenter.mazeGameMng.UnRegist(_mng);
        GameCenter.mazeGameMng.Init(_mng);
        return GameCenter.mazeGameMng;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_mng">主角管理器</param>
    protected void Init(MainPlayerMng _mng)
    {
        // The MazeInfo command is routed to S2C_MazeGameInfoEvent and the MazeEvent command to
        // S2C_MazeGameInfo; UnRegist must pair them the same way.
        MsgHander.Regist((int)CommandID.CommandStc_MazeInfo, S2C_MazeGameInfoEvent);
        MsgHander.Regist((int)CommandID.CommandStc_MazeEvent, S2C_MazeGameInfo);
        MsgHander.Regist((int)CommandID.CommandStc_MazeRanklist, S2C_MazeGameRankList);
        // Reset to true on every Init, so the next info update shows the records hint unless
        // something clears this public flag first.
        IsMazeGameRecordsRed = true;
        // Sent after the handlers are registered, so the reply has a receiver.
        C2S_AskMazeGameInfo();
    }

    /// <summary>
    /// 注销
    /// </summary>
    /// <param name="_mng">主角管理器</param>
    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist((int)CommandID.CommandStc_MazeInfo, S2C_MazeGameInfoEvent);
        MsgHander.UnRegist((int)CommandID.CommandStc_MazeEvent, S2C_MazeGameInfo);
        MsgHander.UnRegist((int)CommandID.CommandStc_MazeRanklist, S2C_MazeGameRankList);
    }


    /// <summary>
    /// 服务器监听捡宝游戏数据
    /// </summary>
    /// <param name="_pt">信息体</param>
    protected void S2C_MazeGameInfoEvent(Pt _pt)
    {
        pt_maze_info_f049 recData = _pt as pt_maze_info_f049;
        if (recData != null)
        {
            SingleMazeGameData sdData = new SingleMazeGameData(recData);
            // The first message creates the info object; later ones update it in place, so any
            // reference already handed out sees new values.
            if (curMazeGameInfo == null)
            {
                curMazeGameInfo = new SingleMazeGameInfo(sdData);
            }
            else
            {
                curMazeGameInfo.UpdateServerData(sdData);
            }
            // Must run after curMazeGameInfo is set, since UpdateRedPoint reads it without a null
            // check.
            UpdateRedPoint();
            if (OnMazeGameInfoEvent != null)
                OnMazeGameInfoEvent();
        }
    }

    /// <summary>
    /// 服务器监听排行榜数据
    /// </summary>
    /// <param name="_pt">信息体</param>
    protected void S2C_MazeGameRankList(Pt _pt)
    {
        pt_maze_ranklist_f058 recData = _pt as pt_maze_ranklist_f058;
        if (recData != null)
        {
            myMazeRank = (int)recData.my_rank;
            // The whole list reference is replaced, not merged.
            mazeRanklist = recData.list;

            if (OnRankUpdate != null)
            {
                OnRankUpdate.Invoke();
            }
        }
    }

    /// <summary>
    /// 红点监听
    /// </summary>
    private void UpdateRedPoint()
    {
        // All three hints are cleared first and only those whose condition still holds are added
        // back, so a hint vanishes once its condition lapses.
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MazeGameEnergyRed);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MazeGameRecordsRed);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MazeGameLuckyRewardRed);

        // Power equal to the configured minimum also shows the energy hint.
        if (curMazeGameInfo.CurPower >= ConfigMng.Instance.GetParaRef((int)paraType.PARAM_MAZE_ENP_MIN).val)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.MazeGameEnergyRed);
        }

        if (IsMazeGameRecordsRed)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.MazeGameRecordsRed);
        }

        // Looks up the next lucky step: with CurLuckyStep 2, step 3's threshold is checked. If no
        // config exists for that step, no hint is shown.
        MazeGameLuckyAwardRef luckyAwardRef = ConfigMng.Instance.GetMazeGameLuckyAwardRef(curMazeGameInfo.CurLuckyStep + 1);
        if (luckyAwardRef != null)
        {
            if (curMazeGameInfo.CurLucky >= luckyAwardRef.lucky)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.MazeGameLuckyRewardRed);
            }
        }
    }

    //当前捡宝游戏事件ID
    protected int curMazeGameEventid;
    /// <summary>
    /// 当前捡宝游戏事件ID
    /// </summary>
    public int CurMazeGameEventid
    {
        get { return curMazeGameEventid; }
    }

    //当前捡宝游戏事件数据
    protected SingleMazeGameEventData curMazeGameEventData;
    /// <summary>
    /// 当前捡宝游戏事件数据
    /// </summary>
    public SingleMazeGameEventData CurMazeGameEventData
    {
        get { return curMazeGameEventData; }
    }

    /// <summary>
    /// 服务器监听捡宝游戏事件
    /// </summary>
    /// <param name="_pt">信息体</param>
    protected void S2C_MazeGameInfo(Pt _pt)
    {
        pt_maze_event_f050 recData = _pt as pt_maze_event_f050;
        if (recData != null)
        {
            curMazeGameEventid = (int)recData.id;
            curMazeGameEventData = new SingleMazeGameEventData(recData);
            // The event window opens on every event message, before listeners are notified.
            GameCenter.uIMng.SwitchToUI(GUIType.MAZEGAME, SubGUIType.MAZEGAMEEVENT, GUIType.NONE);
            if (OnMazeGameEvent != null)
                OnMazeGameEvent();
        }
    }

    /// <summary>
    /// 玩家查询捡宝游戏数据
    /// </summary>
    public void C2S_AskMazeGameInfo()
    {
        pt_action_d002 sendData = new pt_action_d002();
        sendData.action = (int)CommandID.CommandCts_MazeInfo;
        NetMsgMng.SendMsg(sendData);
    }

    /// <summary>
    /// 玩家查询捡宝排行榜数据
    /// </summary>
    public void C2S_AskMazeGameRankInfo()
    {
        pt_action_d002 sendData = new pt_action_d002();
        sendData.action = (int)CommandID.CommandCts_MazeRanklist;
        NetMsgMng.SendMsg(sendData);
    }


    /// <summary>
    /// 玩家请求捡宝游戏充值体力
    /// </summary>
    public void C2S_AskMazeGameEnergy()
    {
        pt_action_d002 sendData = new pt_action_d002();
        sendData.action = (int)CommandID.CommandCts_MazeAddENP;
        NetMsgMng.SendMsg(sendData);
    }

    /// <summary>
    /// 玩家请求捡宝游戏增加探索度
    /// </summary>
    public void C2S_AskMazeGameEncouraged()
    {
        pt_action_d002 sendData = new pt_action_d002();
        sendData.action = (int)CommandID.CommandCts_MazeAddEncouraged;
        NetMsgMng.SendMsg(sendData);
    }

    /// <summary>
    /// 玩家请求捡宝游戏探索
    /// </summary>
    public void C2S_AskMazeGameExplore()
    {
        pt_action_d002 sendData = new pt_action_d002();
        sendData.action = (int)CommandID.CommandCts_MazeMakeRand;
        NetMsgMng.SendMsg(sendData);
    }

    /// <summary>
    /// 玩家请求捡宝游戏事件
    /// </summary>
    public void C2S_AskMazeGameEvent(int _type)
    {
        pt_action_int_d003 sendData = new pt_action_int_d003();
        sendData.action = (int)CommandID.CommandCts_MazeEventAction;
        // The event choice travels in the generic data field, widened to ulong.
        sendData.data = (ulong)_type;
        NetMsgMng.SendMsg(sendData);
    }

    /// <summary>
    /// 玩家请求捡宝游戏结算
    /// </summary>
    public void C2S_AskMazeGameSettlement()
    {
        pt_action_d002 sendData = new pt_action_d002();
        sendData.action = (int)CommandID.CommandCts_MazeSettle;
        NetMsgMng.SendMsg(sendData);
    }

    /// <summary>
    /// 玩家请求捡宝游戏复仇
    /// </summary>
    public void C2S_AskMazeGameRevenge(ulong _curRevengeid, ulong _curRevengeServer)
    {
        // Both revenge values are passed through as sent by the caller.
        pt_action_two_int_d012 sendData = new pt_action_two_int_d012();
        sendData.data_One = _curRevengeid;
        sendData.data_Two = _curRevengeServer;
        sendData.action = (int)CommandID.CommandCts_MazeShoot;
        NetMsgMng.SendMsg(sendData);
    }

    /// <summary>
    /// 玩家请求捡宝游戏领取吉运奖励
    /// </summary>
    public void C2S_AskMazeGameLuckyReward()
    {
        pt_action_d002 sendData = new pt_action_d002();
        sendData.action = (int)CommandID.CommandCts_MazeGetLuckyAward;
        NetMsgMng.SendMsg(sendData);
    }
    /// <summary>
    /// Set in Init and read by UpdateRedPoint; it is public so other code can clear the records
    /// hint.
    /// </summary>
    public bool IsMazeGameRecordsRed;
    /// <summary>
    /// Filled from my_rank in the rank message.
    /// </summary>
    public int myMazeRank;
    #endregion
    #region 事件
    /// <summary>
    /// These are raised with no arguments after the matching state fields are updated; listeners
    /// read the new state through this manager.
    /// </summary>
    public Action OnMazeGameInfoEvent;
    public Action OnRankUpdate;
    public Action OnMazeGameEvent;
    #endregion
}
