/*
 * Holds one gem: its config row, looked up once by id in the constructor, and the level and
 * experience that the server sets through Update. Every derived value reads config again on each
 * call. A missing config row gives 0, an empty string or AT_NULL. Level 0 makes PropertyValue 0
 * and IsCanUpgrade false. IsCanUnLock asks GemMng about the previous gem in the same socket and
 * asks the inventory about the open item.
 */
using UnityEngine;

/// <summary>
/// 单颗宝石（水晶）的数据：配置DiamondRef加服务器的等级与经验。等级0表示未解锁
/// </summary>
public class GemInfo
{
    protected DiamondRef gemRef;
    protected int lv;
    protected int exp;

    public GemInfo(int _id)
    {
        gemRef = ConfigMng.Instance.GetDiamondRef(_id);
    }

    public void Update(int _lv, int _exp)
    {
        lv = _lv;
        exp = _exp;
    }

    public DiamondRef GemRef
    {
        get { return gemRef; }
    }

    public int ID
    {
        get { return gemRef == null ? 0 : gemRef.id; }
    }

    public int LV
    {
        get { return lv; }
    }

    public int Exp
    {
        get { return exp; }
    }

    /// <summary>
    /// 当前等级升级所需经验
    /// </summary>
    public int MaxExp
    {
        get
        {
            // Keyed by the current level, so the value is the experience needed to leave that
            // level; it is 0 when the level has no row.
            DiamondExpRef expRef = ConfigMng.Instance.GetDiamondExpRef(lv);
            return expRef == null ? 0 : expRef.needExp;
        }
    }

    public string Name
    {
        get { return gemRef == null ? string.Empty : gemRef.diamonName; }
    }

    /// <summary>
    /// 在孔位中的排序（1-6）
    /// </summary>
    public int Order
    {
        get { return gemRef == null ? 0 : gemRef.order; }
    }

    /// <summary>
    /// 孔位（装备部位）
    /// </summary>
    public int Postion
    {
        get { return gemRef == null ? 0 : gemRef.diamondPosition; }
    }

    public ActorPropertyTag Property
    {
        get { return gemRef == null ? ActorPropertyTag.AT_NULL : (ActorPropertyTag)gemRef.property; }
    }

    /// <summary>
    /// 初始属性值乘以当前等级的成长比例（向上取整）
    /// </summary>
    public int PropertyValue
    {
        get
        {
            if (gemRef == null || lv <= 0) return 0;
            DiamondExpRef expRef = ConfigMng.Instance.GetDiamondExpRef(lv);
            // The base value is rounded up after scaling: 15 with propGrow 1.5 gives 22.5, which
            // becomes 23. With no row for this level, the unscaled base value is returned.
            return expRef == null ? gemRef.PropertyValue : Mathf.CeilToInt(gemRef.PropertyValue * expRef.propGrow);
        }
    }

    /// <summary>
    /// 开孔消耗的物品
    /// </summary>
    public int Needs
    {
        get { return gemRef == null ? 0 : gemRef.openItem; }
    }

    public int NeedItemNum
    {
        get { return gemRef == null ? 0 : gemRef.ItemNum; }
    }

    /// <summary>
    /// 开孔等级
    /// </summary>
    public int OpenLv
    {
        get { return gemRef == null ? 0 : gemRef.openLev; }
    }

    /// <summary>
    /// 未解锁、前一颗已达开孔等级且开孔物品足够
    /// </summary>
    public bool IsCanUnLock
    {
        get
        {
            // A gem that is already unlocked never reports as unlockable here, and neither does
            // the first gem of a socket (Order 1).
            if (lv > 0 || Order == 1) return false;
            // NeedItemNum is cast to ulong to compare with the inventory count.
            return GameCenter.gemMng.JugeAdvanceGemIsOpen(this) && GameCenter.inventoryMng.GetNumberByID(Needs) >= (ulong)NeedItemNum;
        }
    }

    /// <summary>
    /// 已解锁、未满级且背包里有升级材料
    /// </summary>
    public bool IsCanUpgrade
    {
        get
        {
            // The top level is found by the lack of a DiamondExpRef row for lv+1.
            if (lv <= 0 || gemRef == null || ConfigMng.Instance.GetDiamondExpRef(lv + 1) == null) return false;
            for (int i = 0; i < gemRef.upgradeQuantityList.Count; i++)
            {
                // One material type with any positive count is enough; the amount needed is not
                // checked here.
                if (GameCenter.inventoryMng.GetNumberByType(gemRef.upgradeQuantityList[i]) > 0) return true;
            }
            return false;
        }
    }
}
