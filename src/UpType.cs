using UnityEngine;

public enum UpType
{
    /// <summary>
    /// NeedLv is 0, the default requirement.
    /// </summary>
    NeedLv = 0,//主角等级
    NeedGs = 1,//gs值
    NeedExp = 2,//经验值
    NeedPeakPoint = 3,//巅峰点
    NeedEqu = 4,//是否4阶装备激活
}
