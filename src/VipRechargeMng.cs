/*
 * Keeps one VipRechargeInfo per VIP level from the config table and keeps it in step with the
 * server: the C2S_ methods send generic action messages, and the three registered handlers write
 * the replies into the claimed flags, the pending level and the daily state before raising the
 * matching event. CreateNew builds a manager on first use and otherwise resets and reuses the
 * existing one.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// VIP:各等级的奖励领取与每日奖励
/// </summary>
public class VipRechargeMng
{
    #region 事件

    /// <summary>
    /// 收到VIP等级奖励的领取情况
    /// </summary>
    public Action OnVipRewardInfoEvent;
    /// <summary>
    /// 领取等级奖励成功
    /// </summary>
    public Action OnVIPReceiveSuccUpdate;
    /// <summary>
    /// 每日奖励状态更新
    /// </summary>
    public Action OnDalilyVipRewardUpdate;

    #endregion

    #region 字段

    /// <summary>
    /// 各VIP等级,key为等级
    /// </summary>
    public Dictionary<int, VipRechargeInfo> vipChargeList = new Dictionary<int, VipRechargeInfo>();
    /// <summary>
    /// 每日奖励状态:0可领取 2今天已领取
    /// </summary>
    public int dalilyRewardState = 0;
    /// <summary>
    /// 正在领取等级奖励的VIP等级,-1为没有
    /// </summary>
    public int VipReceiveID = -1;

    #endregion

    #region 构造

    public static VipRechargeMng CreateNew(MainPlayerMng _main)
    {
        // On a repeat call UnRegist removes the old handlers and clears the daily state and
        // pending level before Init registers them again and rebuilds the level list, so the same
        // instance is returned.
        if (_main.vipRechargeMng == null)
        {
            VipRechargeMng vipRechargeMng = new VipRechargeMng();
            vipRechargeMng.Init();
            return vipRechargeMng;
        }
        _main.vipRechargeMng.UnRegist();
        _main.vipRechargeMng.Init();
        return _main.vipRechargeMng;
    }

    protected void Init()
    {
        //53577 d149 VIP等级奖励领取情况
        MsgHander.Regist(0xD149, S2C_GotVipRewards);
        //53584 d150 领取VIP等级奖励成功
        MsgHander.Regist(0xD150, S2C_VipReceiveSucc);
        //61761 f141 VIP每日奖励状态
        MsgHander.Regist(0xF141, S2C_GotDailyRewardState);
        // Cleared before the rebuild so a re-init drops levels no longer in the table; entries are
        // keyed by level, so a repeated level keeps the last row read.
        vipChargeList.Clear();
        foreach (VIPexpRef vipRef in ConfigMng.Instance.GetVipRefTable().Values)
        {
            vipChargeList[vipRef.level] = new VipRechargeInfo(vipRef);
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD149, S2C_GotVipRewards);
        MsgHander.UnRegist(0xD150, S2C_VipReceiveSucc);
        MsgHander.UnRegist(0xF141, S2C_GotDailyRewardState);
        dalilyRewardState = 0;
        VipReceiveID = -1;
    }

    #endregion

    #region S2C

    protected void S2C_GotVipRewards(Pt _info)
    {
        pt_vip_rewards_d149 pt = _info as pt_vip_rewards_d149;
        if (pt != null)
        {
            // The message lists only claimed levels, so every flag is reset to unclaimed first;
            // listed levels missing from the config are skipped.
            foreach (VipRechargeInfo info in vipChargeList.Values)
            {
                info.IsGetedReward = false;
            }
            for (int i = 0; i < pt.vip_rewards_list.Count; i++)
            {
                VipRechargeInfo info = null;
                if (vipChargeList.TryGetValue((int)pt.vip_rewards_list[i].vip_lev, out info))
                {
                    info.IsGetedReward = true;
                }
            }
            if (OnVipRewardInfoEvent != null)
            {
                OnVipRewardInfoEvent();
            }
        }
    }

    protected void S2C_VipReceiveSucc(Pt _info)
    {
        pt_vip_succeed_d150 pt = _info as pt_vip_succeed_d150;
        if (pt != null)
        {
            VipRechargeInfo info = null;
            if (vipChargeList.TryGetValue((int)pt.vip_succeed_id, out info))
            {
                info.IsGetedReward = true;
            }
            // The pending level goes back to -1 whether or not the reported level has an entry.
            VipReceiveID = -1;
            if (OnVIPReceiveSuccUpdate != null)
            {
                OnVIPReceiveSuccUpdate();
            }
        }
    }

    protected void S2C_GotDailyRewardState(Pt _info)
    {
        pt_vip_daily_reward_f141 pt = _info as pt_vip_daily_reward_f141;
        if (pt != null)
        {
            // The event fires on every message, even when the state did not change.
            dalilyRewardState = (int)pt.state;
            if (OnDalilyVipRewardUpdate != null)
            {
                OnDalilyVipRewardUpdate();
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求VIP等级奖励的领取情况
    /// </summary>
    public void C2S_RequestVip()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20065;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 领取某VIP等级的等级奖励
    /// </summary>
    public void C2S_RequestReceiveVIPReward(VipRechargeInfo _info)
    {
        // Recorded before sending and kept until the success reply resets it, or a re-init does.
        VipReceiveID = _info.Level;
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20066;
        // The level travels widened to ulong in the data field of the d003 action message, e.g.
        // level 5 goes as 5.
        msg.data = (ulong)_info.Level;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求每日奖励状态
    /// </summary>
    public void C2S_DalilyReawardState()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20067;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 领取每日奖励
    /// </summary>
    public void C2S_GetDalilyReaward()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20068;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
