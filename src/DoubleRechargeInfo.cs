/*
 * Wraps one DoubleRechargeData and keeps it in the base class field od through the serverData
 * property. Update swaps in a whole new data object and then raises OndoubleRechargeListDate. The
 * properties expose the times, both raw and as day strings, along with the description and the
 * list of entries.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 双倍活动（服务端数据见 DoubleRechargeData）
/// </summary>
public class DoubleRechargeInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OndoubleRechargeListDate;

    public DoubleRechargeInfo(DoubleRechargeData _data)
    {
        serverData = _data;
    }

    protected DoubleRechargeData serverData
    {
        // The "as" cast yields null if od holds some other type, and every getter in this class
        // reads through this property.
        get { return od as DoubleRechargeData; }
        set { od = value; }
    }

    public void Update(DoubleRechargeData _data)
    {
        // The data is replaced before the event fires, so handlers already read the new values.
        serverData = _data;
        if (OndoubleRechargeListDate != null)
            OndoubleRechargeListDate();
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
        // Formats the same startTime that HasStart returns; EndTime below does the same for
        // endTime.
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

    public List<gm_act_double_des> DoubleRechargeList
    {
        get { return serverData.datas; }
    }
}
