/*
 * Sorts RankingInfo entries in ascending Rank, so rank 1 comes first; one shared instance is
 * created on first access, and the private constructor forbids any others.
 */
using System.Collections.Generic;

/// <summary>
/// Orders ranking entries by rank, first place first.
/// </summary>
public class RankComparer : IComparer<RankingInfo>
{
    static RankComparer instance;
    public static RankComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RankComparer();
            }
            return instance;
        }
    }

    private RankComparer()
    {
    }

    public int Compare(RankingInfo _x, RankingInfo _y)
    {
        return _x.Rank.CompareTo(_y.Rank);
    }
}
