using UnityEngine;
public enum SeverStatusType
{
    /// <summary>
    /// Values start at 1, so 0 matches no status.
    /// </summary>
    Empty = 1,      //空闲
    Busy = 2,       //繁忙
    Full = 3,       //爆满
    Maintain = 4,   //维护中
    Close = 5,      //关闭
    New = 6,        //新服
    Introduce=7,    //推荐
}
