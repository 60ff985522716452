/*
 * Copies the wheel's records from the server reply into its own list at construction.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 大转盘的抽奖记录
/// </summary>
public class PlayCircleInfo
{
    public List<gamble_record> PlayCheckRecordList = new List<gamble_record>();

    public PlayCircleInfo(pt_ret_gamble_record_e12a _pt)
    {
        PlayCheckRecordList.AddRange(_pt.gamble_records);
    }
}
