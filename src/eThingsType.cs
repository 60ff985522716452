/// <summary>
/// Item ids of resources counted in the bag.
/// </summary>
public enum eThingsType
{
    eThings_RechargeItemMoney = 15,     //充值积分
}
