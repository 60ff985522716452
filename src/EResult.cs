/// <summary>
/// The outcome of an asset load. Success, Sucess and EResult_OK are one value under the three names
/// the callers use.
/// </summary>
public enum EResult
{
    Success = 0,
    Sucess = Success,
    EResult_OK = Success,
    Failed = 1,
}
