/// <summary>
/// 捡宝游戏中遇到的事件:遇到的玩家或怪物
/// </summary>
public class SingleMazeGameEventData
{
    public string name;
    public int lev;
    public int head_id;
    public int fighting;
    public string servername;
    /// <summary>
    /// 怪物类型,1可扫荡
    /// </summary>
    public int monster_type;

    /// <summary>
    /// Builds the event from an f050 packet. Numeric fields are cast to int, and the name strings
    /// are taken from the packet as they are.
    /// </summary>
    public SingleMazeGameEventData(pt_maze_event_f050 _pt)
    {
        name = _pt.name;
        lev = (int)_pt.lev;
        head_id = (int)_pt.head_id;
        fighting = (int)_pt.fighting;
        servername = _pt.servername;
        monster_type = (int)_pt.monster_type;
    }
}
