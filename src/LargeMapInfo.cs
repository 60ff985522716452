
/// <summary>
/// 大地图上一个区域（BigMapRef）及其解锁状态
/// </summary>
public class LargeMapInfo
{
    /// <summary>
    /// The config row for one region; every property reads from it directly.
    /// </summary>
    protected BigMapRef refData;

    public LargeMapInfo(BigMapRef _ref)
    {
        refData = _ref;
    }

    public int MapID
    {
        get { return refData.id; }
    }

    public string MapName
    {
        get { return refData.mapName; }
    }

    /// <summary>
    /// 传送消耗
    /// </summary>
    public int CeleportCast
    {
        get { return refData.teleportCast; }
    }

    public int TargetScene
    {
        get { return refData.targetScene; }
    }

    /// <summary>
    /// 按解锁类型判断：无条件、主角等级、通关关卡
    /// </summary>
    public bool HadUnLock
    {
        get
        {
            MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
            // The unlock type picks the check. NONE is always unlocked, LEVEL compares the
            // player's level and ENTER compares the player's dungeon id, each against unlockValue;
            // any other type stays locked. E.g. LEVEL with unlockValue 30 unlocks at level 30.
            switch ((UnlockType)refData.unlockType)
            {
                case UnlockType.NONE:
                    return true;
                case UnlockType.LEVEL:
                    return info.Level >= refData.unlockValue;
                case UnlockType.ENTER:
                    return info.DungeonID >= refData.unlockValue;
                default:
                    return false;
            }
        }
    }
}
