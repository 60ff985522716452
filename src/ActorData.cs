using System.Collections.Generic;

/// <summary>
/// The server's data of one actor (player, hero, mount...): what the messages carry, with no
/// behaviour. The *Info classes read it.
/// </summary>
public class ActorData
{
    public ulong serverInstanceID;
    public int prof;
    public int camp;
    public int cosmeticID;
    public int starCount;
    public int headIconId;
    public float startPosX;
    public float startPosY;
    public float startPosZ;
    public int dir;
    public Dictionary<ActorBaseTag, ulong> baseValueDic = new Dictionary<ActorBaseTag, ulong>();
    public Dictionary<ActorPropertyTag, int> propertyValueDic = new Dictionary<ActorPropertyTag, int>();
    public List<int> equipTypeList = new List<int>();
    public List<DiamondServerData> diamondDataList = new List<DiamondServerData>();
}
