/// <summary>
/// 重置三倍充值活动（服务端数据见 RestThreeRechargeData）
/// </summary>
public class RestThreeRechargeInfo : ActorInfo
{
    public RestThreeRechargeInfo(RestThreeRechargeData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Kept in the base field od and cast back on each read, so the getters below always reflect
    /// the latest Update.
    /// </summary>
    protected RestThreeRechargeData serverData
    {
        get { return od as RestThreeRechargeData; }
        set { od = value; }
    }

    /// <summary>
    /// Swaps in the data from a newer packet.
    /// </summary>
    public void Update(RestThreeRechargeData _data)
    {
        serverData = _data;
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

    /// <summary>
    /// Formats the same timestamps as HasStart and HasEnd into day strings through
    /// TimeStamp.TimeToDayString for display.
    /// </summary>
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
}
