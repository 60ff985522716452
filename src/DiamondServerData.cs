
/// <summary>
/// 装备部位上一颗已解锁宝石的显示数据（配置与等级）
/// </summary>
public class DiamondServerData
{
    /// <summary>
    /// Both values are fixed by the constructor and never change afterwards.
    /// </summary>
    protected int id;
    protected int lv;

    public DiamondServerData(int _id, int _lv)
    {
        id = _id;
        lv = _lv;
    }

    public int Lv
    {
        get { return lv; }
    }

    public DiamondRef LocalData
    {
        // The diamond table is queried on every read; nothing is cached here.
        get { return ConfigMng.Instance.GetDiamondRef(id); }
    }
}
