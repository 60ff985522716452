/*
 * Orders guild operation records by time descending, so a record with time 200 sorts before one
 * with time 100.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 公会记录的顺序：新的在前（与增量记录插到最前面一致）
/// </summary>
public class RecordsCompare : IComparer<guild_operation_list>
{
    public static readonly RecordsCompare Instance = new RecordsCompare();

    public int Compare(guild_operation_list _a, guild_operation_list _b)
    {
        return _b.time.CompareTo(_a.time);
    }
}
