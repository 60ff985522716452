/*
 * Wraps GiftRechargeData, kept in the base field od through serverData. Update swaps in the whole
 * new data and then raises OnGiftRechargeDate. The four lists filter the gifts by type again on
 * every read, so each read returns a new list. Gifts whose type is not 1 to 4 are in none of the
 * lists.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 充值消费礼包活动：礼包按 gift_des.type 分为每日充值、每日消费、累计充值、累计消费四组
/// </summary>
public class GiftRechargeInfo : ActorInfo
{
    protected const int TYPE_DAY_RECHARGE = 1;
    protected const int TYPE_DAY_SPEND = 2;
    protected const int TYPE_ALL_RECHARGE = 3;
    protected const int TYPE_ALL_SPEND = 4;

    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnGiftRechargeDate;

    public GiftRechargeInfo(GiftRechargeData _data)
    {
        serverData = _data;
    }

    protected GiftRechargeData serverData
    {
        // Reads od with as, so the value is null when od holds another type.
        get { return od as GiftRechargeData; }
        set { od = value; }
    }

    public void Update(GiftRechargeData _data)
    {
        // The data is replaced before the event fires, so listeners read the new values.
        serverData = _data;
        if (OnGiftRechargeDate != null)
            OnGiftRechargeDate();
    }

    protected List<gift_des> GiftsOfType(int _type)
    {
        // FindAll returns a new list, which is empty when no gift has this type.
        return serverData.gifts.FindAll(x => x.type == _type);
    }

    /// <summary>
    /// 活动开始时间（时间戳，秒）；为0表示没有活动
    /// </summary>
    public int HasStart
    {
        get { return serverData.startTime; }
    }

    public string StartTime
    {
        // Both dates are formatted from the stored seconds by TimeStamp.TimeToDayString.
        get { return TimeStamp.TimeToDayString(serverData.startTime); }
    }

    public string EndTime
    {
        get { return TimeStamp.TimeToDayString(serverData.endTime); }
    }

    /// <summary>
    /// 活动期间累计充值的钻石
    /// </summary>
    public int AllRecharge
    {
        get { return serverData.allRecharge; }
    }

    /// <summary>
    /// 活动期间累计消费的钻石
    /// </summary>
    public int AllSpend
    {
        get { return serverData.allSpend; }
    }

    /// <summary>
    /// 今天充值的钻石
    /// </summary>
    public int DayRecharge
    {
        get { return serverData.dayRecharge; }
    }

    /// <summary>
    /// 今天消费的钻石
    /// </summary>
    public int DaySpend
    {
        get { return serverData.daySpend; }
    }

    public List<gift_des> DayRechargeList
    {
        get { return GiftsOfType(TYPE_DAY_RECHARGE); }
    }

    public List<gift_des> DaySpendList
    {
        get { return GiftsOfType(TYPE_DAY_SPEND); }
    }

    public List<gift_des> AllRechargeList
    {
        get { return GiftsOfType(TYPE_ALL_RECHARGE); }
    }

    public List<gift_des> AllSpendList
    {
        get { return GiftsOfType(TYPE_ALL_SPEND); }
    }
}
