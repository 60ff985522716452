using System;

/// <summary>
/// An item id (eid) with a count, as the tables store rewards, costs and prices.
/// </summary>
[Serializable]
public class ItemValue
{
    public int eid;
    public int count;

    public ItemValue()
    {
    }

    public ItemValue(int _eid, int _count)
    {
        eid = _eid;
        count = _count;
    }
}
