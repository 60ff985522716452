/// <summary>
/// 背包当前的用途
/// </summary>
public enum BagFunType
{
    ALL = 0,//全部物品
    Recycle = 1,//回收
}
