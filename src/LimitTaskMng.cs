/*
 * Holds the current limited task from 0xF018 messages and sends the request, reward and give-up
 * actions as pt_action_d002 codes. Each message builds a new LimitTaskInfo and fires
 * OnLimitTaskInfoEvent; CreateNew reuses the player's existing manager after unregistering and
 * clearing it, so the handler is registered once.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 限时(随机)任务系统
/// </summary>
public class LimitTaskMng
{
    /// <summary>
    /// 限时任务数据更新
    /// </summary>
    public Action OnLimitTaskInfoEvent;

    protected LimitTaskInfo curLimitTaskInfo = null;

    /// <summary>
    /// 当前限时任务,服务端未发送前为null
    /// </summary>
    public LimitTaskInfo GetCurLimitTaskInfo
    {
        get { return curLimitTaskInfo; }
    }

    public static LimitTaskMng CreateNew(MainPlayerMng _main)
    {
        if (_main.limitTaskMng == null)
        {
            LimitTaskMng limitTaskMng = new LimitTaskMng();
            limitTaskMng.Init();
            return limitTaskMng;
        }
        // The reset drops the current task, so GetCurLimitTaskInfo is null until the server sends
        // it again.
        _main.limitTaskMng.UnRegist();
        _main.limitTaskMng.Init();
        return _main.limitTaskMng;
    }

    protected void Init()
    {
        //61464 f018 随机任务信息
        MsgHander.Regist(0xF018, S2C_GotLimitTaskInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF018, S2C_GotLimitTaskInfo);
        curLimitTaskInfo = null;
    }

    protected void S2C_GotLimitTaskInfo(Pt _info)
    {
        pt_random_task_f018 pt = _info as pt_random_task_f018;
        if (pt != null)
        {
            // A new object replaces the old one on every message, so a caller keeping the previous
            // LimitTaskInfo sees stale data; read GetCurLimitTaskInfo again after the event.
            curLimitTaskInfo = new LimitTaskInfo(new LimitTaskData(pt));
            if (OnLimitTaskInfoEvent != null)
            {
                OnLimitTaskInfoEvent();
            }
        }
    }

    /// <summary>
    /// 请求限时任务信息
    /// </summary>
    public void C2S_ReqLimitTaskInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20006;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 领取限时任务奖励
    /// </summary>
    public void C2S_ReqReqLimitTaskReward()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20007;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 放弃限时任务
    /// </summary>
    public void C2S_ReqReqLimitTaskGiveUp()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20008;
        NetMsgMng.SendMsg(msg);
    }
}
