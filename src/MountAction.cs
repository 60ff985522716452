/// <summary>
/// 坐骑系统请求的action号
/// </summary>
public enum MountAction
{
    /// <summary>
    /// These values are sent to the server as action codes and must match it exactly.
    /// </summary>
    GETMOUNT = 20043,//请求坐骑信息
    MOUNT_RIDE_STATE = 20044,//骑乘状态,1骑乘 0下马
    UPEQ = 20045,//升级坐骑装备
    FEEDMOUNT = 20046,//喂养坐骑
    CHANGEMOUNT = 20047,//更换坐骑
    MOUNT_ACTIVE = 20048,//激活坐骑
}
