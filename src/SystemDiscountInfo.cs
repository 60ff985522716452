/*
 * Wraps SystemDiscountData for the UI. The data lives in the inherited od field, Update swaps it
 * and raises OnSystemDiscountListDate, and each property reads the current data.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 系统折扣活动（服务端数据见 SystemDiscountData）
/// </summary>
public class SystemDiscountInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnSystemDiscountListDate;

    public SystemDiscountInfo(SystemDiscountData _data)
    {
        serverData = _data;
    }

    protected SystemDiscountData serverData
    {
        // If od holds anything other than a SystemDiscountData, this gives null and the properties
        // then throw.
        get { return od as SystemDiscountData; }
        set { od = value; }
    }

    public void Update(SystemDiscountData _data)
    {
        serverData = _data;
        if (OnSystemDiscountListDate != null)
            OnSystemDiscountListDate();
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

    public List<gm_act_discount_des> SystemDiscountList
    {
        // Returns the data's own list, so the caller sees the current data's entries, and a later
        // Update gives a different list.
        get { return serverData.datas; }
    }
}
