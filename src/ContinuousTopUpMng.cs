/*
 * Holds the latest continuous-recharge activity data from the server and lets the UI claim a tier.
 * The f028 handler overwrites the times, total, description and tier list, then raises
 * OnContinuousRechargeEvent. CreateNew takes the main player manager and, if that manager already
 * has an instance, clears all its fields before registering again. Until a message arrives, the
 * times and total read 0 and the list is empty.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 连续充值活动
/// </summary>
public class ContinuousTopUpMng
{
    /// <summary>
    /// 连续充值活动数据更新
    /// </summary>
    public Action OnContinuousRechargeEvent;

    protected int startTime = 0;
    protected int endTime = 0;
    protected int totalRecharge = 0;
    protected string activeDes = string.Empty;
    protected List<continuous_recharge_des> rechargeDatas = new List<continuous_recharge_des>();

    /// <summary>
    /// 活动开始时间
    /// </summary>
    public int GetActiveStartTime
    {
        get { return startTime; }
    }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public int GetActiveEndTime
    {
        get { return endTime; }
    }

    /// <summary>
    /// 活动说明
    /// </summary>
    public string GetActiveDes
    {
        get { return activeDes; }
    }

    /// <summary>
    /// 已连续充值的天数
    /// </summary>
    public int GetTotalRechargeNum
    {
        get { return totalRecharge; }
    }

    /// <summary>
    /// 各档充值奖励数据
    /// </summary>
    public List<continuous_recharge_des> GetRechargeDatas
    {
        get { return rechargeDatas; }
    }

    public static ContinuousTopUpMng CreateNew(MainPlayerMng _main)
    {
        if (_main.continuousTopUpMng == null)
        {
            ContinuousTopUpMng continuousTopUpMng = new ContinuousTopUpMng();
            continuousTopUpMng.Init();
            return continuousTopUpMng;
        }
        _main.continuousTopUpMng.UnRegist();
        _main.continuousTopUpMng.Init();
        return _main.continuousTopUpMng;
    }

    protected void Init()
    {
        //61480 f028 连续充值信息
        MsgHander.Regist(0xF028, S2C_GotContinuousRechargeInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF028, S2C_GotContinuousRechargeInfo);
        startTime = 0;
        endTime = 0;
        totalRecharge = 0;
        activeDes = string.Empty;
        rechargeDatas.Clear();
    }

    protected void S2C_GotContinuousRechargeInfo(Pt _info)
    {
        pt_continuous_recharge_info_f028 pt = _info as pt_continuous_recharge_info_f028;
        if (pt != null)
        {
            // The unsigned server values are cast to int and kept as received, with no time
            // conversion.
            startTime = (int)pt.startTime;
            endTime = (int)pt.endTime;
            totalRecharge = (int)pt.total_recharge;
            activeDes = pt.desc;
            // Clearing before AddRange makes the list mirror only this message. GetRechargeDatas
            // hands out this same list object, so a UI holding it sees the new contents.
            rechargeDatas.Clear();
            rechargeDatas.AddRange(pt.datas);
            if (OnContinuousRechargeEvent != null)
            {
                OnContinuousRechargeEvent();
            }
        }
    }

    /// <summary>
    /// 领取连续充值奖励
    /// </summary>
    public void C2S_AskRechargeReward(uint _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20011;
        // The tier id travels in the data field of the generic int action.
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }
}
