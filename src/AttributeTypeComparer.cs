using System.Collections.Generic;

/// <summary>
/// Orders attribute rows by their configured index.
/// </summary>
public class AttributeTypeComparer : IComparer<AttributeTypeRef>
{
    public static readonly AttributeTypeComparer Instance = new AttributeTypeComparer();

    public int Compare(AttributeTypeRef _a, AttributeTypeRef _b)
    {
        return _a.index.CompareTo(_b.index);
    }
}
