public enum TurnType
{
    /// <summary>
    /// NONE is 0, the default.
    /// </summary>
    NONE = 0,      //不转向
    TURN = 1,       //转头朝向该方向
    NOTTURN = 2,    //移动交给动作系统
}
