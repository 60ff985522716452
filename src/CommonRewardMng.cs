/*
 * Tracks the online-reward ids the server reports as fetched. For online and level rewards, it
 * works out which tier the UI should show first. The online handler replaces the fetched list and
 * raises GetOnlineDataEvent; the seven-day handler only raises its event. Only online rewards have
 * a server request here.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 福利里的在线奖励、等级奖励与七日登录：告诉界面该滚动到哪一项，领取后通知界面
/// </summary>
public class CommonRewardMng
{
    /// <summary>
    /// 已领取的在线奖励id
    /// </summary>
    protected List<int> onlineFetchedList = new List<int>();

    public Action GetOnlineDataEvent;
    public Action GetSevenDaysSuccessEvent;
    /// <summary>
    /// 等级奖励领取成功（代码里没有等级奖励的消息，目前不会触发）
    /// </summary>
    public Action GetPlayerLevelSuccessEvent;

    public static CommonRewardMng CreateNew()
    {
        if (GameCenter.commonRewardMng == null)
        {
            CommonRewardMng mng = new CommonRewardMng();
            mng.Init();
            return mng;
        }
        GameCenter.commonRewardMng.UnRegist();
        GameCenter.commonRewardMng.Init();
        return GameCenter.commonRewardMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xF001, S2C_OnlineRewardInfo);
        MsgHander.Regist(0xD30D, S2C_SevenDaysPicked);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF001, S2C_OnlineRewardInfo);
        MsgHander.UnRegist(0xD30D, S2C_SevenDaysPicked);
        onlineFetchedList.Clear();
    }

    /// <summary>
    /// 界面该显示在最上面的一项（从1起）：在线奖励为第一个未领取的档位，等级奖励为已达到的最高一档；没有时为0
    /// </summary>
    public int UpdateFirstRewardCanGet(RewardSystemType _type)
    {
        if (_type == RewardSystemType.OnlineReward)
        {
            // Config ids are sorted ascending, so the result is a 1-based position in id order.
            // With ids 1, 2, 3 and id 1 fetched, FindIndex gives 1 and the method returns 2. When
            // every id is fetched, it returns 0.
            List<int> ids = new List<int>();
            foreach (OnlineRewardRef data in ConfigMng.Instance.GetOnlineRewardTable().Values)
            {
                ids.Add(data.id);
            }
            ids.Sort();
            return ids.FindIndex(x => !onlineFetchedList.Contains(x)) + 1;
        }
        if (_type == RewardSystemType.PlayerLevelReward)
        {
            // Counts the tiers whose level is at most the player's level. With tiers at 10, 20 and
            // 30 and a level 25 player, it returns 2.
            int reached = 0;
            foreach (LevelRewardRef data in ConfigMng.Instance.GetLevelRewardTable().Values)
            {
                if (data.level <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
                    reached++;
            }
            return reached;
        }
        return 0;
    }

    #region S2C
    protected void S2C_OnlineRewardInfo(Pt _pt)
    {
        pt_time_reward_info_f001 pt = _pt as pt_time_reward_info_f001;
        if (pt == null) return;
        // The list is replaced, not merged: an id missing from a later message counts as unfetched
        // again.
        onlineFetchedList.Clear();
        for (int i = 0; i < pt.fetched_list.Count; i++)
        {
            onlineFetchedList.Add((int)pt.fetched_list[i]);
        }
        if (GetOnlineDataEvent != null)
            GetOnlineDataEvent();
    }

    /// <summary>
    /// 七日登录领取成功
    /// </summary>
    protected void S2C_SevenDaysPicked(Pt _pt)
    {
        pt_picked_loginact_d30d pt = _pt as pt_picked_loginact_d30d;
        if (pt == null) return;
        if (GetSevenDaysSuccessEvent != null)
            GetSevenDaysSuccessEvent();
    }
    #endregion

    /// <summary>
    /// 请求奖励数据；在线奖励的数据与离线/在线奖励信息同一请求（12000），回复 pt_time_reward_info_f001
    /// </summary>
    public void C2S_AskServerData(RewardSystemType _type)
    {
        // Any other reward type sends nothing.
        if (_type == RewardSystemType.OnlineReward)
        {
            NetMsgMng.SendMsg(new pt_action_d002() { action = 12000 });
        }
    }
}
