/*
 * Wraps the latest SingleMazeGameData and exposes its values through read-only properties. The
 * wrapper keeps no state of its own: UpdateServerData swaps the whole snapshot, so every property
 * reflects the most recent server push.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 当前的捡宝游戏信息
/// </summary>
public class SingleMazeGameInfo
{
    protected SingleMazeGameData serverData;

    public SingleMazeGameInfo(SingleMazeGameData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Raises no notification, so readers only see the change the next time they read a property.
    /// </summary>
    public void UpdateServerData(SingleMazeGameData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// 当前体力
    /// </summary>
    public int CurPower
    {
        get { return serverData.power; }
    }

    /// <summary>
    /// 当前幸运值
    /// </summary>
    public int CurLucky
    {
        get { return serverData.lucky; }
    }

    /// <summary>
    /// 已领取的幸运奖励阶段
    /// </summary>
    public int CurLuckyStep
    {
        get { return serverData.step; }
    }

    /// <summary>
    /// 当前鼓舞等级
    /// </summary>
    public int CurInspareLv
    {
        get { return serverData.inspare; }
    }

    /// <summary>
    /// 防守记录
    /// </summary>
    public List<maze_record> CurRecordsList
    {
        get { return serverData.records; }
    }
}
