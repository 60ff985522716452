/*
 * Copies one guild_copy_list entry: the copy id and the remaining time, both cast to int.
 */
using st.net.NetBase;

/// <summary>
/// 公会可挑战的一个副本
/// </summary>
public class GuildDungeonData
{
    public int dungeonId;
    /// <summary>
    /// 剩余时间(秒),大于0即已开启
    /// </summary>
    public int overTime;

    public GuildDungeonData(guild_copy_list _data)
    {
        dungeonId = (int)_data.copy_id;
        overTime = (int)_data.remaining_time;
    }
}
