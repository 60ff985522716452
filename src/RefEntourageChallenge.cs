using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Challenge rows are loaded as an asset, and lookups go through infoList.
/// </summary>
public class EntourageChallengeRefTable : AssetTable
{
    public List<EntourageChallengeRef> infoList = new List<EntourageChallengeRef>();
}

/// <summary>
/// 侍从挑战开启副本 配表参考格式：章节数?难度?关卡ID|章节数?难度?关卡ID
/// </summary>
[System.Serializable]
public class EntourageChallengeOpen
{
    /// <summary>
    /// 章节
    /// </summary>
    public int chapter;
    /// <summary>
    /// 难度
    /// </summary>
    public int difficulty;
    /// <summary>
    /// 关卡
    /// </summary>
    public int checkpoint;

    /// <summary>
    /// The parameterless constructor lets the serializer create an instance before it fills the
    /// fields.
    /// </summary>
    public EntourageChallengeOpen() { }

    /// <summary>
    /// Arguments follow one "chapter?difficulty?checkpoint" entry of the open-condition column, in
    /// that order.
    /// </summary>
    public EntourageChallengeOpen(int chapter, int difficulty, int checkpoint)
    {
        this.chapter = chapter;
        this.difficulty = difficulty;
        this.checkpoint = checkpoint;
    }
}

/// <summary>
/// 需要的条件 配表参考格式：需求ID?需求数值|需求ID?需求数值
/// </summary>
[System.Serializable]
public class EntourageChallengeNeed
{
    /// <summary>
    /// 需求类型 1侍从 2类型的侍从 编号
    /// </summary>
    public int type;
    /// <summary>
    /// 需求数量
    /// </summary>
    public int count;

    public EntourageChallengeNeed() { }

    /// <summary>
    /// Arguments follow one "needID?count" entry of the need column.
    /// </summary>
    public EntourageChallengeNeed(int type, int count)
    {
        this.type = type;
        this.count = count;
    }
}

/// <summary>
/// One challenge row. Its list fields start empty rather than null, so a row with no rewards or
/// conditions can still be iterated.
/// </summary>
[System.Serializable]
public class EntourageChallengeRef
{
    //唯一编号
    public int id;
    //关卡
    public int checkpoint;
    //章节
    public int chapter;
    //难度
    public int difficulty;
    public int display;
    //显示奖励
    public List<ItemValue> reward = new List<ItemValue>();
    //关卡描述
    public string checkpointText;
    //章节描述
    public string chapterText;
    //增益描述
    public string buffText;
    //要求描述
    public string typeText;
    //场景
    public int scene;
    //url
    public string map;
    //标志坐标
    public Vector2 coordinate;
    //图标
    public string icon;
    //开启需求
    public  List<EntourageChallengeOpen> relationFront = new List<EntourageChallengeOpen>();
    //挑战需求
    public List<EntourageChallengeNeed> type = new List<EntourageChallengeNeed>();
}
