/*
 * Wraps a server rank_info entry together with the board type it belongs to, and exposes its
 * fields as properties that cast numeric values to int on each read. No field is copied here;
 * every property reads the stored packet object.
 */
using st.net.NetBase;

/// <summary>
/// 排行榜中的一条数据
/// </summary>
public class RankingInfo
{
    protected rank_info serverData;

    /// <summary>
    /// 所属排行榜的类型
    /// </summary>
    public RankingDataType myRankingDataType;

    public RankingInfo(rank_info _data, RankingDataType _type)
    {
        serverData = _data;
        myRankingDataType = _type;
    }

    /// <summary>
    /// 名次,从1开始
    /// </summary>
    public int Rank
    {
        // RankComparer sorts entries by this value.
        get { return (int)serverData.rank; }
    }

    /// <summary>
    /// 玩家ID(公会榜为公会ID)
    /// </summary>
    public ulong RankID
    {
        get { return serverData.uid; }
    }

    public string RankName
    {
        get { return serverData.name; }
    }

    public int RankLev
    {
        get { return (int)serverData.lev; }
    }

    /// <summary>
    /// 战力
    /// </summary>
    public int RankGS
    {
        get { return (int)serverData.fighting; }
    }

    /// <summary>
    /// 副本类排行的成绩(层数、击杀数、伤害...)
    /// </summary>
    public int RankDungon
    {
        // Which score this is depends on myRankingDataType.
        get { return (int)serverData.data; }
    }

    public string RankGuild
    {
        get { return serverData.guild_name; }
    }

    public string RankHeroName
    {
        get { return serverData.hero_name; }
    }

    public int RankHeroStart
    {
        get { return (int)serverData.hero_star; }
    }

    public int RankHeroLev
    {
        get { return (int)serverData.hero_lev; }
    }
}
