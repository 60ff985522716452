/*
 * Wraps one furnace row for the UI. Update stores the level and open state from the server. The
 * properties combine the row, the step rows looked up by furn and level, the main player's level
 * and the unlock item count in the inventory. Level-up costs come from the step for level plus
 * one, so a missing next step means max level.
 */
using System.Collections.Generic;

/// <summary>
/// 一座魔炉：配置（PowerFurnRef 与各级的 PowerFurnLevelStepRef）加上服务端的等级与是否开启
/// </summary>
public class PowePotUIInfo
{
    protected PowerFurnRef refData;
    protected int level;
    protected bool isOpen;

    public PowePotUIInfo(PowerFurnRef _ref)
    {
        refData = _ref;
    }

    /// <summary>
    /// 服务端数据：魔炉等级与状态（非0为已开启）
    /// </summary>
    public void Update(int _level, int _state)
    {
        level = _level;
        isOpen = _state != 0;
    }

    public PowerFurnRef CurPowerFurnRef
    {
        get { return refData; }
    }

    public string Name
    {
        get { return refData.name; }
    }

    public int Level
    {
        get { return level; }
    }

    public bool IsOpen
    {
        get { return isOpen; }
    }

    /// <summary>
    /// 开启需要的主角等级
    /// </summary>
    public int NeedPlayerLv
    {
        get { return refData.reqLv; }
    }

    public bool PlayerLevelIsEnough
    {
        // Reads the main player's info on each get, so it follows level-ups without a new Update.
        get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.reqLv; }
    }

    /// <summary>
    /// 开启需要的装备品质
    /// </summary>
    public int RequireEpLv
    {
        get { return refData.quality; }
    }

    protected PowerFurnLevelStepRef StepRef(int _level)
    {
        List<PowerFurnLevelStepRef> steps;
        // A furn with no step list gives null, which IsMaxLevel reads as max level and Attribution
        // as a multiplier of 1.
        if (!ConfigMng.Instance.powerFurnLevelRefDic.TryGetValue(refData.furn, out steps))
            return null;
        return steps.Find(x => x.level == _level);
    }

    /// <summary>
    /// 下一级的升级消耗，已满级时为null
    /// </summary>
    protected PowerFurnLevelStepRef NextStep
    {
        get { return StepRef(level + 1); }
    }

    public bool IsMaxLevel
    {
        get { return NextStep == null; }
    }

    /// <summary>
    /// 当前加成：基础属性乘以当前等级的倍数
    /// </summary>
    public string Attribution
    {
        get
        {
            PowerFurnLevelStepRef step = StepRef(level);
            // Example: baseatt 100 with a step multiple of 1.5 gives 150. The product is truncated
            // toward zero before it becomes text.
            return ((int)(refData.baseatt * (step == null ? 1f : step.multiple))).ToString();
        }
    }

    /// <summary>
    /// 开启与升级消耗的道具
    /// </summary>
    public string NeedItemName
    {
        get
        {
            EquipmentRef item = ConfigMng.Instance.GetEquipmentRef(refData.unlock);
            return item == null ? string.Empty : item.name;
        }
    }

    protected int ItemHave
    {
        get { return GameCenter.inventoryMng.GetNumberByType(refData.unlock); }
    }

    public int OpenNeedCoinNum
    {
        get { return refData.unPrice; }
    }

    public string OpenNeedItemNumText
    {
        // Shows held over needed, e.g. 3 items held of 5 needed gives "3/5".
        get { return ItemHave + "/" + refData.unlockNum; }
    }

    public bool OpenMaterialIsEnough
    {
        get { return ItemHave >= refData.unlockNum; }
    }

    public int LevelUpNeedCoinNum
    {
        get { return NextStep == null ? 0 : NextStep.needCoin; }
    }

    public string LevelUpNeedItemNumText
    {
        // At max level the need shows as 0, e.g. "3/0", while UpLevelMaterialIsEnough stays false.
        get { return ItemHave + "/" + (NextStep == null ? 0 : NextStep.needItemNum); }
    }

    public bool UpLevelMaterialIsEnough
    {
        get { return NextStep != null && ItemHave >= NextStep.needItemNum; }
    }
}
