/*
 * Wraps SpecialDropData for the UI. The data lives in the inherited od field, Update swaps it and
 * raises OnSpecialDropDate, and the properties read from whichever data is current.
 */
using System;

/// <summary>
/// 特殊掉落活动（服务端数据见 SpecialDropData）
/// </summary>
public class SpecialDropInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnSpecialDropDate;

    public SpecialDropInfo(SpecialDropData _data)
    {
        serverData = _data;
    }

    protected SpecialDropData serverData
    {
        // This uses as, so if od holds another type it gives null and every property below throws.
        get { return od as SpecialDropData; }
        set { od = value; }
    }

    public void Update(SpecialDropData _data)
    {
        serverData = _data;
        if (OnSpecialDropDate != null)
            OnSpecialDropDate();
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
        // The timestamp is formatted by TimeStamp.TimeToDayString, while HasStart and HasEnd give
        // the raw seconds.
        get { return TimeStamp.TimeToDayString(serverData.startTime); }
    }

    public string EndTime
    {
        get { return TimeStamp.TimeToDayString(serverData.endTime); }
    }

    public string lableDes
    {
        get { return serverData.desc; }
    }
}
