/*
 * Copies the f049 maze packet into plain int fields for SingleMazeGameInfo to read. The records
 * list is taken by reference from the packet, not copied.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 服务端推送的捡宝游戏数据
/// </summary>
public class SingleMazeGameData
{
    public int power;
    public int lucky;
    public int inspare;
    public int step;
    public List<maze_record> records = new List<maze_record>();

    public SingleMazeGameData(pt_maze_info_f049 _pt)
    {
        power = (int)_pt.power;
        lucky = (int)_pt.lucky;
        inspare = (int)_pt.inspare;
        step = (int)_pt.step;
        records = _pt.records;
    }
}
