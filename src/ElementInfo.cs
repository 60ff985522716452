
/// <summary>
/// 一个元素（1-5）及其等级，等级0为未激活
/// </summary>
public class ElementInfo
{
    /// <summary>
    /// ElementMng creates these with ids 1-5; the level comes from the server.
    /// </summary>
    protected int id;
    protected int lv;

    public ElementInfo(int _id, int _lv)
    {
        id = _id;
        lv = _lv;
    }

    public int GetCurElementId
    {
        get { return id; }
    }

    public int GetCurElementLv
    {
        get { return lv; }
    }

    public ElementRef RefElementData
    {
        // The element table is queried on each read; nothing is cached.
        get { return ConfigMng.Instance.GetElementRefTable(id); }
    }

    public ElementUpgradeRef RefCurLvElementUpgradeData
    {
        get { return ConfigMng.Instance.GetElementUpgradeRefTable(id, lv); }
    }

    /// <summary>
    /// 下一级的升级配置，满级时为null
    /// </summary>
    public ElementUpgradeRef RefNextLvElementUpgradeData
    {
        // Looks up the row for lv + 1. At level 0 this is the level 1 row, which is what
        // activation leads to.
        get { return ConfigMng.Instance.GetElementUpgradeRefTable(id, lv + 1); }
    }
}
