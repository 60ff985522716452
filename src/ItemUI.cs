/*
 * A single item cell. FillInfo keeps an item and draws its icon, quality frame and stack count, or
 * blanks the cell for null. ShowName adds the coloured name as a separate step. A click shows the
 * tooltip only when ShowTooltip is on and an item is set. The CreatNew overloads build a cell
 * through UIUtil under a parent, place and scale it, and set its tooltip flag; the grid overload
 * also names the cell by index and asks the grid to reposition.
 */
using UnityEngine;

/// <summary>
/// 物品格子：图标、品质框、数量、名字，点击显示物品提示
/// </summary>
public class ItemUI : MonoBehaviour
{
    public UISprite icon;
    public UISprite qualityBox;
    public UILabel countLabel;
    public UILabel nameLabel;
    public GameObject redPoint;
    public GameObject heroCardEffect;

    /// <summary>
    /// 回收界面中的格子
    /// </summary>
    public bool isrecycle = false;

    protected EquipmentInfo eqInfo;
    public EquipmentInfo EQInfo
    {
        get { return eqInfo; }
    }

    public bool IsEmtpy
    {
        get { return eqInfo == null; }
    }

    protected bool showTooltip = false;
    /// <summary>
    /// 点击时是否显示物品提示
    /// </summary>
    public bool ShowTooltip
    {
        get { return showTooltip; }
        set { showTooltip = value; }
    }

    public bool IsShowRedPoint
    {
        set
        {
            if (redPoint != null)
            {
                redPoint.SetActive(value);
            }
        }
    }

    public bool IsShowHeroCardEffect
    {
        set
        {
            if (heroCardEffect != null)
            {
                heroCardEffect.SetActive(value);
            }
        }
    }

    protected int isInEquipStrenthWnd = 0;
    /// <summary>
    /// 在装备界面中（身上装备格）时所在的页签：0装备 1强化 2升星 3镶嵌
    /// </summary>
    public int IsInEquipStrenthWnd
    {
        get { return isInEquipStrenthWnd; }
        set { isInEquipStrenthWnd = value; }
    }

    public static ItemUI CreatNew(Transform _parent, Vector3 _localPos, Vector3 _localScale, bool _showTooltip = false)
    {
        // Returns null when the cell object could not be made, and the grid overload checks for
        // that.
        GameObject go = UIUtil.CreateItemUIGame(_parent.gameObject);
        if (go == null)
        {
            return null;
        }
        go.transform.localPosition = _localPos;
        go.transform.localScale = _localScale;
        ItemUI item = go.GetComponent<ItemUI>();
        item.ShowTooltip = _showTooltip;
        return item;
    }

    /// <summary>
    /// 在格子容器中生成，_index为其在容器中的序号
    /// </summary>
    public static ItemUI CreatNew(UIExGrid _grid, int _index = 0, object _data = null)
    {
        ItemUI item = CreatNew(_grid.transform, Vector3.zero, Vector3.one, true);
        if (item != null)
        {
            item.name = _index.ToString();
            _grid.repositionNow = true;
        }
        return item;
    }

    void Awake()
    {
        // ItemUIContainer assigns its own handler to this same onClick, and that handler in turn
        // calls OnShowTooltip.
        UIEventListener.Get(gameObject).onClick = OnShowTooltip;
    }

    public void FillInfo(EquipmentInfo _info)
    {
        eqInfo = _info;
        if (_info == null)
        {
            if (icon != null) icon.spriteName = string.Empty;
            if (qualityBox != null) qualityBox.spriteName = string.Empty;
            if (countLabel != null) countLabel.text = string.Empty;
            if (nameLabel != null) nameLabel.text = string.Empty;
            return;
        }
        if (icon != null) icon.spriteName = _info.IconName;
        if (qualityBox != null) qualityBox.spriteName = _info.QualityBox;
        // The count shows only for stacks larger than one, e.g. 1 shows nothing and 12 shows "12".
        // The name is cleared here, and only ShowName writes it.
        if (countLabel != null) countLabel.text = _info.StackCurCount > 1 ? _info.StackCurCount.ToString() : string.Empty;
        if (nameLabel != null) nameLabel.text = string.Empty;
    }

    public void ShowName()
    {
        if (nameLabel != null)
        {
            nameLabel.text = eqInfo == null ? string.Empty : eqInfo.ItemStrColor + eqInfo.ItemName;
        }
    }

    public void OnShowTooltip(GameObject _go)
    {
        if (showTooltip && eqInfo != null)
        {
            ToolTipMng.ShowEquipmentTooltip(eqInfo);
        }
    }

    /// <summary>
    /// 服务端发来本格物品的详细数据：刷新并显示提示
    /// </summary>
    public void GetItemDetailData(EquipmentInfo _info)
    {
        // Applied only when the detail matches the item this cell holds now (same EID), so a late
        // reply for a replaced item is ignored.
        if (_info != null && eqInfo != null && _info.EID == eqInfo.EID)
        {
            FillInfo(_info);
            ToolTipMng.ShowEquipmentTooltip(_info);
        }
    }
}
