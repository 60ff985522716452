/// <summary>
/// Store ids (MallMng.GetStoreCellInfoByItemID); store 4 sells the items the windows offer to buy.
/// </summary>
public enum EStoreType
{
    EquipStoreType = 4,
}
