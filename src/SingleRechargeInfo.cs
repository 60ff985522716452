/*
 * Wraps SingleRechargeData and exposes it to the UI; the data lives in the inherited od field
 * behind the serverData property. Update replaces the snapshot and then raises
 * OnSingleRechargeDate. The constructor stores the data without raising it.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 单笔充值活动（服务端数据见 SingleRechargeData）
/// </summary>
public class SingleRechargeInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnSingleRechargeDate;

    public SingleRechargeInfo(SingleRechargeData _data)
    {
        serverData = _data;
    }

    protected SingleRechargeData serverData
    {
        // If od holds a different ActorData type, the cast returns null.
        get { return od as SingleRechargeData; }
        set { od = value; }
    }

    public void Update(SingleRechargeData _data)
    {
        serverData = _data;
        if (OnSingleRechargeDate != null)
            OnSingleRechargeDate();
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
        // Formats the same stored value that HasStart returns, using TimeStamp.TimeToDayString.
        get { return TimeStamp.TimeToDayString(serverData.startTime); }
    }

    public string EndTime
    {
        get { return TimeStamp.TimeToDayString(serverData.endTime); }
    }

    public string DesLab
    {
        get { return serverData.desc; }
    }

    public List<single_recharge_des> SingleRechargeList
    {
        get { return serverData.datas; }
    }
}
