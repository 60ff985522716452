/*
 * Read-only view over one server worldboss_info: the fields are cast to int, and the boss counts
 * as alive only when state is exactly 1, so 0 or 2 both read as not alive.
 */
using st.net.NetBase;

/// <summary>
/// 一只世界boss的状态
/// </summary>
public class WorldBossDungeonInfo
{
    protected worldboss_info serverData;

    public WorldBossDungeonInfo(worldboss_info _data)
    {
        serverData = _data;
    }

    public int BossID
    {
        get { return (int)serverData.boss_id; }
    }

    /// <summary>
    /// boss等级
    /// </summary>
    public int BossLev
    {
        get { return (int)serverData.lev; }
    }

    /// <summary>
    /// boss是否存活(1为存活)
    /// </summary>
    public bool IsBossAlive
    {
        get { return serverData.state == 1; }
    }

    /// <summary>
    /// boss复活的时间点(服务器时间)
    /// </summary>
    public int BossAliveTime
    {
        get { return (int)serverData.revive_time; }
    }
}
