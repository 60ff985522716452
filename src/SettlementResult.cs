/// <summary>
/// Fail is 0, so an unset result reads as Fail.
/// </summary>
public enum SettlementResult
{
    Fail = 0,
    Win = 1,
}
