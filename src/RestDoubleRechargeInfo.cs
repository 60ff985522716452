/// <summary>
/// 限时双倍返利活动（服务端数据见 RestDoubleRechargeData）
/// </summary>
public class RestDoubleRechargeInfo : ActorInfo
{
    public RestDoubleRechargeInfo(RestDoubleRechargeData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Stored in the base class field od; reading it back yields null if od holds anything other
    /// than a RestDoubleRechargeData.
    /// </summary>
    protected RestDoubleRechargeData serverData
    {
        get { return od as RestDoubleRechargeData; }
        set { od = value; }
    }

    /// <summary>
    /// Replaces the whole data object, so each new packet copy supersedes the old one.
    /// </summary>
    public void Update(RestDoubleRechargeData _data)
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
}
