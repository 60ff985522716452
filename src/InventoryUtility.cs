/// <summary>
/// 物品使用与职业判断；以及“关闭当前界面后要打开的界面”（如去充值后回到原界面）
/// </summary>
public static class InventoryUtility
{
    /// <summary>
    /// One pending window is shared by all callers, so a later SetNextWndType overwrites an earlier
    /// one.
    /// </summary>
    static GUIType nextWndType = GUIType.NONE;
    static SubGUIType nextSubWndType = SubGUIType.NONE;

    /// <summary>
    /// 记下关闭当前界面后要打开的界面；NONE 为清除
    /// </summary>
    public static void SetNextWndType(GUIType _type, SubGUIType _subType = SubGUIType.NONE)
    {
        nextWndType = _type;
        nextSubWndType = _subType;
    }

    /// <summary>
    /// 有记下的界面则切换过去并清除记录，返回是否切换了
    /// </summary>
    public static bool OpenNextWnd()
    {
        if (nextWndType == GUIType.NONE)
        {
            return false;
        }
        // The target is copied and cleared before switching, so it is consumed once, even if the
        // switch triggers another OpenNextWnd call.
        GUIType type = nextWndType;
        SubGUIType subType = nextSubWndType;
        SetNextWndType(GUIType.NONE, SubGUIType.NONE);
        GameCenter.uIMng.SwitchToUI(type, subType);
        return true;
    }

    /// <summary>
    /// 该职业能否使用此物品（无职业需求的物品谁都能用）
    /// </summary>
    public static bool CheckClass(EquipmentInfo _info, int _prof)
    {
        // A NeedProf of 0 means any class. E.g. NeedProf 0 passes for every class, while NeedProf
        // 2 passes only for class 2.
        return _info.NeedProf == 0 || _info.NeedProf == _prof;
    }

    public static void TryToUse(EquipmentInfo _info)
    {
        GameCenter.inventoryMng.C2S_UseItem(_info);
    }

    /// <summary>
    /// 整叠使用
    /// </summary>
    public static void TryUseBatch(EquipmentInfo _info)
    {
        // Asks to use the whole current stack, e.g. a stack of 5 uses all 5.
        GameCenter.inventoryMng.C2S_UseItems(_info, _info.StackCurCount);
    }
}
