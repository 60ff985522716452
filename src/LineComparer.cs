/*
 * An ascending comparer on LineID for sorting ChangeLineInfo entries, exposed as one lazily
 * created shared instance behind a private constructor.
 */
using System.Collections.Generic;

/// <summary>
/// Orders lines by line ID, lowest first.
/// </summary>
public class LineComparer : IComparer<ChangeLineInfo>
{
    static LineComparer instance;
    public static LineComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LineComparer();
            }
            return instance;
        }
    }

    private LineComparer()
    {
    }

    public int Compare(ChangeLineInfo _x, ChangeLineInfo _y)
    {
        // Both arguments must be non-null.
        return _x.LineID.CompareTo(_y.LineID);
    }
}
