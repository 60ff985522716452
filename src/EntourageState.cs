/// <summary>
/// A companion hero's state in the server's list (entourage_info_list.estate).
/// </summary>
public enum EntourageState
{
    NotGet = 0,
    GetEntourage = 1,
    Pause = 2,
}
