/*
 * Arena ranking snapshot filled from a pt_arena_info_d22a packet, copying its counters and both
 * player lists.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 竞技场信息
/// </summary>
public class ArenaData : ActorData
{

    #region 竞技场排行
    //排行
    public int rank = 0;
    /// <summary>
    /// 战斗力
    /// </summary>
    public int fightValue = 0;
    /// <summary>
    /// 佣兵战斗力
    /// </summary>
    public int entouragefightValue = 0;
    /// <summary>
    /// 挑战次数
    /// </summary>
    public int challengeNum = 0;
    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public int buyNum = 0;
    /// <summary>
    /// 鼓舞等级
    /// </summary>
    public int inspireLv = 0;
    /// <summary>
    /// 可挑战的玩家列表
    /// </summary>
    public List<challenge_list> enemyList = new List<challenge_list>();
    /// <summary>
    /// 排名前十的玩家列表
    /// </summary>
    public List<challenge_list> topTenList = new List<challenge_list>();

    /// <summary>
    /// Time left relative to the player's current time; set only by the packet constructor and
    /// stays 0 with the default one.
    /// </summary>
    public int retime;

    public ArenaData()
        : base()
    { }

    public ArenaData(pt_arena_info_d22a _info)
    {
        rank = _info.rank;
        fightValue = _info.fighting;
        entouragefightValue = _info.efighting;
        challengeNum = _info.challnum;
        buyNum = _info.buynum;
        inspireLv = _info.inspire;
        // Subtracting CurTime turns the packet's time into a relative value: retime 1000 with
        // CurTime 940 stores 60.
        retime = _info.retime - GameCenter.mainPlayerMng.CurTime;

        // Copies into this object's own lists, so later changes to the packet's lists do not alter
        // enemyList or topTenList; the elements themselves are shared.
        for (int i = 0; i < _info.challenge_list.Count; i++)
        {
            enemyList.Add(_info.challenge_list[i]);
        }

        for (int i = 0; i < _info.top_ten.Count; i++)
        {
            topTenList.Add(_info.top_ten[i]);
        }
    }
    #endregion
}
