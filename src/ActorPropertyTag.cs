/// <summary>
/// An actor property. The tables (CharPropertyConfig) and the server name the others by number;
/// the code names only these.
/// </summary>
public enum ActorPropertyTag
{
    AT_NULL = 0,
    HPLIMIT = 1,
    MPLIMIT = 2,
    TOTAL = 3,
}
