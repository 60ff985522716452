/// <summary>
/// 装备的一条随机属性（重铸用）：属性id、星级加成系数、类型，及重铸出的新属性id（0为未重铸）
/// </summary>
public class PropSinger
{
    public int ID;
    public float rate;
    public int type;
    /// <summary>
    /// A nonzero ReID makes PropUIContainer show the rerolled attribute's name and value, scaled
    /// with this same rate.
    /// </summary>
    public int ReID;

    public PropSinger(int _id, float _rate, int _type, int _reID)
    {
        ID = _id;
        rate = _rate;
        type = _type;
        ReID = _reID;
    }
}
