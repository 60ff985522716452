/*
 * Orders blacklist entries by level, highest first, then by player id, lowest first; Instance
 * hands out one shared comparer.
 */
using System.Collections.Generic;

/// <summary>
/// 黑名单排序：等级高的在前，同等级按玩家id
/// </summary>
public class NewBlacklistComparer : IComparer<BlacklistData>
{
    static NewBlacklistComparer instance;
    public static NewBlacklistComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NewBlacklistComparer();
            }
            return instance;
        }
    }

    public int Compare(BlacklistData _x, BlacklistData _y)
    {
        // The arguments are swapped to sort descending. Levels 30 and 25 give -1, so the level 30
        // entry comes first.
        int flag = _y.blackListLev.CompareTo(_x.blackListLev);
        if (flag != 0)
        {
            return flag;
        }
        return _x.blackListID.CompareTo(_y.blackListID);
    }
}
