/*
 * Holds the state of daily sign-in and of the praise reward. CreateNew either makes and
 * initializes a fresh manager, or resets the one already in GameCenter by unregistering it and
 * then initializing it again. Init registers the D105 and F04A handlers and adds one
 * NewDailyCheckInfo per row of the daily check table. Each D105 push sets every day's state, sets
 * the sign-in red point and raises CheckRewardEvent. F04A only sets whether the praise button
 * shows. The two C2S methods send requests, and the sign request depends on the count from the
 * last D105.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 日常活动：每日签到与好评
/// </summary>
public class DailyActivityMng
{
    /// <summary>
    /// 签到每一天的数据，键为天数（签到表id，从1开始）
    /// </summary>
    public Dictionary<int, NewDailyCheckInfo> checkInfoDic = new Dictionary<int, NewDailyCheckInfo>();

    protected int stageCheckCount;
    /// <summary>
    /// 本期已签到天数
    /// </summary>
    public int StageCheckCount
    {
        get { return stageCheckCount; }
    }

    protected bool isReceive;
    /// <summary>
    /// 今天是否已签到领取
    /// </summary>
    public bool IsReceive
    {
        get { return isReceive; }
    }

    /// <summary>
    /// 签到数据更新
    /// </summary>
    public Action CheckRewardEvent;

    /// <summary>
    /// 是否显示好评按钮
    /// </summary>
    public bool isShowPraiseBtn = false;
    public Action OnPraiseUpdate;

    public static DailyActivityMng CreateNew()
    {
        if (GameCenter.dailyActivityMng == null)
        {
            DailyActivityMng mng = new DailyActivityMng();
            mng.Init();
            return mng;
        }
        // UnRegist removes the handlers and clears the days and flags first, so the reused
        // instance starts from the same empty state as a new one before Init fills it again.
        GameCenter.dailyActivityMng.UnRegist();
        GameCenter.dailyActivityMng.Init();
        return GameCenter.dailyActivityMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD105, S2C_CheckData);
        MsgHander.Regist(0xF04A, S2C_PraiseReward);
        foreach (SignsRef item in ConfigMng.Instance.GetDailyCheckTable().Values)
        {
            // Entries are keyed by table id. A repeated id overwrites the earlier entry instead of
            // adding a second day.
            checkInfoDic[item.id] = new NewDailyCheckInfo(item.id);
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD105, S2C_CheckData);
        MsgHander.UnRegist(0xF04A, S2C_PraiseReward);
        checkInfoDic.Clear();
        stageCheckCount = 0;
        isReceive = false;
        isShowPraiseBtn = false;
    }

    #region S2C
    /// <summary>
    /// 签到信息：今天是否已签、已签天数、已领取的天数列表
    /// </summary>
    protected void S2C_CheckData(Pt _pt)
    {
        pt_return_sign_d105 pt = _pt as pt_return_sign_d105;
        if (pt == null) return;
        isReceive = pt.signe_state == 1;
        stageCheckCount = (int)pt.sign_dates;
        // 今天已签时今天就是最后签的那天，否则是下一天
        int curCanCheckDay = isReceive ? stageCheckCount : stageCheckCount + 1;
        foreach (NewDailyCheckInfo info in checkInfoDic.Values)
        {
            // State 1 means fetched, which wins over everything else. State 2 is given only to the
            // one day that can be signed now, and only while today is unsigned. Every other day
            // stays 0.
            int state = 0;
            if (pt.fetched_list.Contains((uint)info.ID))
                state = 1;
            else if (info.ID == curCanCheckDay && !isReceive)
                state = 2;
            info.UpdateSeverData(curCanCheckDay, state);
        }
        // The red point shows exactly while today is still unsigned.
        if (isReceive)
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.DaySign);
        else
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.DaySign);
        if (CheckRewardEvent != null)
            CheckRewardEvent();
    }

    protected void S2C_PraiseReward(Pt _pt)
    {
        pt_praise_reward_f04a pt = _pt as pt_praise_reward_f04a;
        if (pt == null) return;
        isShowPraiseBtn = pt.has_reward == 1;
        if (OnPraiseUpdate != null)
            OnPraiseUpdate();
    }
    #endregion

    #region C2S
    public void C2S_AskCheckData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 16011 });
    }

    /// <summary>
    /// 签到领取今天的奖励
    /// </summary>
    public void C2S_AskCheckRewardNowDay()
    {
        // Asks for the day after the last count received. With 3 days signed, day_num is 4. Before
        // any D105 arrives the count is 0, so it asks for day 1.
        NetMsgMng.SendMsg(new pt_sign_day_f034() { day_num = (uint)(stageCheckCount + 1) });
    }
    #endregion
}
