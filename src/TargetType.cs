/// <summary>
/// Five target types, NONE 0 through SCENEITEM 4.
/// </summary>
public enum TargetType
{
    NONE = 0,
    MAINPLAYER = 1,
    MONSTER = 2,
    NPC = 3,
    SCENEITEM = 4,
}
