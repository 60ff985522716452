/*
 * Wraps RepeatBuyData in the inherited od field and exposes its values, formatting start and end
 * with TimeStamp.TimeToDayString. Update swaps the data, then raises OnRepeatBuyDate.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 累计消费活动（服务端数据见 RepeatBuyData）
/// </summary>
public class RepeatBuyInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnRepeatBuyDate;

    public RepeatBuyInfo(RepeatBuyData _data)
    {
        serverData = _data;
    }

    protected RepeatBuyData serverData
    {
        // The cast yields null if od holds another type, and every getter below would then throw,
        // so od needs to hold a RepeatBuyData.
        get { return od as RepeatBuyData; }
        set { od = value; }
    }

    public void Update(RepeatBuyData _data)
    {
        serverData = _data;
        if (OnRepeatBuyDate != null)
            OnRepeatBuyDate();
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

    public string ActivityDes
    {
        get { return serverData.desc; }
    }

    public string GetActivePic
    {
        get { return serverData.picture; }
    }

    /// <summary>
    /// 活动期间累计消费的钻石
    /// </summary>
    public int TotleDiamon
    {
        get { return serverData.cost_coin; }
    }

    public List<acc_cost_des> RepeatBuyList
    {
        // Returns the stored list itself; changes to it change the held data.
        get { return serverData.datas; }
    }
}
