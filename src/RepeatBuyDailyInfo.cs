/*
 * Wraps RepeatBuyDailyData in the inherited od field and exposes its values, formatting start and
 * end with TimeStamp.TimeToDayString. Update swaps the data, then raises OnRepeatBuyDailyDate.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 每日累计消费活动（服务端数据见 RepeatBuyDailyData）
/// </summary>
public class RepeatBuyDailyInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnRepeatBuyDailyDate;

    public RepeatBuyDailyInfo(RepeatBuyDailyData _data)
    {
        serverData = _data;
    }

    protected RepeatBuyDailyData serverData
    {
        // The cast yields null if od holds another type, and every getter below would then throw,
        // so od needs to hold a RepeatBuyDailyData.
        get { return od as RepeatBuyDailyData; }
        set { od = value; }
    }

    public void Update(RepeatBuyDailyData _data)
    {
        serverData = _data;
        if (OnRepeatBuyDailyDate != null)
            OnRepeatBuyDailyDate();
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

    /// <summary>
    /// 今天累计消费的钻石
    /// </summary>
    public int TotleDiamon
    {
        get { return serverData.cost_coin; }
    }

    public List<daily_acc_cost_des> RepeatBuyDailyList
    {
        // Returns the stored list itself; changes to it change the held data.
        get { return serverData.datas; }
    }
}
