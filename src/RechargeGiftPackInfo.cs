/// <summary>
/// 限时充值礼包的服务端数据(f011)
/// </summary>
public class RechargeGiftPackData
{
    public int startTime;
    public int endTime;

    /// <summary>
    /// Copies the start and end times out of the f011 packet as int, so the packet itself is not
    /// kept.
    /// </summary>
    public RechargeGiftPackData(pt_gm_act_package_f011 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
    }
}

/// <summary>
/// 限时充值礼包活动
/// </summary>
public class RechargeGiftPackInfo
{
    protected RechargeGiftPackData serverData;

    public RechargeGiftPackInfo(RechargeGiftPackData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Swaps in new data without raising any event; HasStart and HasEnd return the raw start and
    /// end times.
    /// </summary>
    public void Update(RechargeGiftPackData _data)
    {
        serverData = _data;
    }

    public int HasStart
    {
        get { return serverData.startTime; }
    }

    public int HasEnd
    {
        get { return serverData.endTime; }
    }
}
