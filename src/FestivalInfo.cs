/*
 * Wraps FestivalData for the festival login event. It exposes the start and end times, the
 * description, the login days and the entry list, and it raises OnFestivalDate whenever Update
 * replaces the data.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 节日累计登录活动（服务端数据见 FestivalData）
/// </summary>
public class FestivalInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnFestivalDate;

    public FestivalInfo(FestivalData _data)
    {
        // The constructor stores the data without raising OnFestivalDate; only Update notifies
        // listeners.
        serverData = _data;
    }

    /// <summary>
    /// The data lives in the base field od, and reading it yields null if od holds another type.
    /// Every getter below therefore needs FestivalData to be set.
    /// </summary>
    protected FestivalData serverData
    {
        get { return od as FestivalData; }
        set { od = value; }
    }

    public void Update(FestivalData _data)
    {
        // The data is stored before the event fires, so listeners read the new values.
        serverData = _data;
        if (OnFestivalDate != null)
            OnFestivalDate();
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
        // TimeStamp.TimeToDayString formats the raw second timestamp for display.
        get { return TimeStamp.TimeToDayString(serverData.startTime); }
    }

    public string EndTime
    {
        get { return TimeStamp.TimeToDayString(serverData.endTime); }
    }

    public string DesText
    {
        get { return serverData.desc; }
    }

    /// <summary>
    /// 活动期间已登录的天数
    /// </summary>
    public int LoginDays
    {
        get { return serverData.days; }
    }

    public List<acc_login_des> FestivalList
    {
        get { return serverData.datas; }
    }
}
