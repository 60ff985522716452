/*
 * Wraps a LimitedTimeKillData kept in the base class's od field and exposes its times, formatted
 * dates, description and entries; Update swaps in new data and raises OnLimitedTimeKillDataDate.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 限时秒杀活动（服务端数据见 LimitedTimeKillData）
/// </summary>
public class LimitedTimeKillInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnLimitedTimeKillDataDate;

    public LimitedTimeKillInfo(LimitedTimeKillData _data)
    {
        // The constructor stores the data without raising the event; only Update raises it.
        serverData = _data;
    }

    /// <summary>
    /// The getter casts od with as; every property below reads through it and expects a
    /// LimitedTimeKillData there.
    /// </summary>
    protected LimitedTimeKillData serverData
    {
        get { return od as LimitedTimeKillData; }
        set { od = value; }
    }

    public void Update(LimitedTimeKillData _data)
    {
        serverData = _data;
        if (OnLimitedTimeKillDataDate != null)
            OnLimitedTimeKillDataDate();
    }

    /// <summary>
    /// 活动开始、结束时间（时间戳，秒）；开始时间为0表示没有活动
    /// </summary>
    public int HasStart
    {
        get { return serverData.startTime; }
    }

    public int HasEnd
    {
        get { return serverData.endTime; }
    }

    public string StartTime
    {
        get { return TimeStamp.TimeToDayString(serverData.startTime); }
    }

    public string EndTime
    {
        get { return TimeStamp.TimeToDayString(serverData.endTime); }
    }

    public string Des
    {
        get { return serverData.desc; }
    }

    public List<gm_act_sale_des> LimitedTimeKillList
    {
        get { return serverData.datas; }
    }
}
