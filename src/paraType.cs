/// <summary>
/// Ids of paraConfig rows (ConfigMng.GetParaRef) named after the server's parameters.
/// </summary>
public enum paraType
{
    PARAM_MAZE_ENP_MIN = 1248,  //迷宫体力红点的最低体力
}
