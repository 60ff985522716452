/*
 * Wraps RepeatRechargeData in the inherited od field and exposes its values, formatting start and
 * end with TimeStamp.TimeToDayString. Update swaps the data, then raises OnRepeatRechargeDate.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 累计充值活动（服务端数据见 RepeatRechargeData）
/// </summary>
public class RepeatRechargeInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnRepeatRechargeDate;

    public RepeatRechargeInfo(RepeatRechargeData _data)
    {
        serverData = _data;
    }

    protected RepeatRechargeData serverData
    {
        // The cast yields null if od holds another type, and every getter below would then throw.
        get { return od as RepeatRechargeData; }
        set { od = value; }
    }

    public void Update(RepeatRechargeData _data)
    {
        serverData = _data;
        if (OnRepeatRechargeDate != null)
            OnRepeatRechargeDate();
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

    public string GetActivePic
    {
        get { return serverData.picture; }
    }

    public List<acc_recharge_des> RepeatRechargeList
    {
        // Returns the stored list itself; changes to it change the held data.
        get { return serverData.datas; }
    }
}
