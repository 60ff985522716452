namespace basic
{
    /// <summary>
    /// 职业（MainPlayerInfo.Prof、EquipmentInfo.NeedProf 的值），顺序同 PropProfType
    /// </summary>
    public enum PROFESSION
    {
        WARRIOR = 3,
        TRANCER = 6,
        HUNTER = 9,
    }
}
