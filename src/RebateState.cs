/// <summary>
/// 充值返利的领取状态
/// </summary>
public enum RebateState
{
    NONE = 0,//没有可领的返利
    CANGET = 1,//有返利可领取
}
