/// <summary>
/// 坐骑属性变化的类型(服务端推送的prop_name)
/// </summary>
public enum MountPropChangeType
{
    /// <summary>
    /// Values match the server's prop_name. RIDINGSTATE uses 0 for riding, unlike the request flag
    /// in MOUNT_RIDE_STATE.
    /// </summary>
    ID = 1,//坐骑ID(即等级)
    EXP = 2,//经验
    RIDINGSTATE = 3,//骑乘状态,0为骑乘
    MOUNTCHANGE = 4,//幻化
    CRITTIP = 5,//喂养暴击
}
