/// <summary>
/// Depth layer of a window: a higher layer is drawn nearer the camera (UIMng.SetCompareTop).
/// </summary>
public enum GUIZLayer
{
    BASE = 0,
    NORMALWINDOW = 1,
    TOPWINDOW = 2,
    COVER = 3,
    TIP = 4,
    MAXWINDOW = 5,
}
