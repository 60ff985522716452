/// <summary>
/// Held by a table row as the number the table gives; the code names no member.
/// </summary>
public enum CurrencyType
{
}

/// <summary>
/// Currency item ids (a store row's costType).
/// </summary>
public enum CURRENCYTYPE
{
    CURRENCYTYPE_DIAMOND = 2,
    CURRENCYTYPE_CASH = 5,
}
