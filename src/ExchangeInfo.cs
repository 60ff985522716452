/// <summary>
/// 兑换活动（服务端数据见 ExchangeData）
/// </summary>
public class ExchangeInfo : ActorInfo
{
    /// <summary>
    /// The data is stored at construction, so the getters below have data to read.
    /// </summary>
    public ExchangeInfo(ExchangeData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Keeps the data in the base field od and reads it back as ExchangeData. The read yields null
    /// if od holds another type.
    /// </summary>
    protected ExchangeData serverData
    {
        get { return od as ExchangeData; }
        set { od = value; }
    }

    /// <summary>
    /// Replaces the held data without notifying anyone.
    /// </summary>
    public void Update(ExchangeData _data)
    {
        serverData = _data;
    }
}
