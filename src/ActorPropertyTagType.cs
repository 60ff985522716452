/// <summary>
/// The kind of a property in CharPropertyConfig; rows of any other number than All are the peak
/// properties (ConfigMng.GetAllPeakTag).
/// </summary>
public enum ActorPropertyTagType
{
    All = 0,
}
