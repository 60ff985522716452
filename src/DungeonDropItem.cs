/*
 * A UI cell for one item in a dungeon drop preview. CreateNew clones this component under a parent
 * at local zero with unit scale. SetData then stores the item id, fills the icon and writes the
 * count.
 */
using UnityEngine;

/// <summary>
/// 副本掉落预览中的一个物品：图标与已获得的数量
/// </summary>
public class DungeonDropItem : MonoBehaviour
{
    public GameObject itemPoint;
    public UILabel numLab;

    /// <summary>
    /// 所显示物品的id
    /// </summary>
    public int eqId;

    protected ItemUI itemUI;

    public void SetData(int _eqId, int _num, int _lev)
    {
        eqId = _eqId;
        // The ItemUI is created once and reused on later SetData calls. If itemPoint is not
        // assigned, no icon is made, but eqId and the label are still set.
        if (itemUI == null && itemPoint != null)
        {
            itemUI = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);
        }
        if (itemUI != null)
        {
            // Each call builds a new preview EquipmentInfo from id and level for the icon.
            itemUI.FillInfo(new EquipmentInfo(_eqId, EquipmentBelongTo.PREVIEW, _lev));
        }
        if (numLab != null)
        {
            numLab.text = _num.ToString();
        }
    }

    public DungeonDropItem CreateNew(Transform _parent)
    {
        // Meant to be called on a template instance: the clone, not this object, is returned and
        // reparented.
        DungeonDropItem item = Instantiate(this) as DungeonDropItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
