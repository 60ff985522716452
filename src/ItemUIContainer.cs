/*
 * A grid of item cells that grows on demand and reuses its cells. Every RefreshItems overload ends
 * in Show. Show creates missing cells up to the requested count, shows the first count cells,
 * hides the rest, clears their recycle marks and fills them from the list; cells past the end of
 * the list stay empty. A click on a cell records it as selected and shows its tooltip.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品格子列表：按物品生成ItemUI，背包还显示到容量为止的空格
/// </summary>
public class ItemUIContainer : MonoBehaviour
{
    public enum FilterType
    {
        All,
    }

    public UIGrid grid;

    protected List<ItemUI> itemList = new List<ItemUI>();
    protected int maxGridCount = 0;
    protected FilterType curFilterType = FilterType.All;
    protected ItemUI selectItemUI = null;

    /// <summary>
    /// 总格数（背包容量），多出物品数的显示为空格
    /// </summary>
    public int MaxGridCount
    {
        set { maxGridCount = value; }
    }

    public FilterType CurFilterType
    {
        set { curFilterType = value; }
    }

    /// <summary>
    /// 最近点中的格子
    /// </summary>
    public ItemUI SelectItemUI
    {
        get { return selectItemUI; }
    }

    public void RefreshItems(Dictionary<int, EquipmentInfo> _items)
    {
        RefreshItems(new List<EquipmentInfo>(_items.Values));
    }

    public void RefreshItems(List<EquipmentInfo> _items)
    {
        // At least maxGridCount cells show, and more if there are more items. E.g. a capacity of
        // 40 with 25 items shows 25 filled and 15 empty cells, while 50 items show 50 cells.
        Show(_items, Mathf.Max(maxGridCount, _items.Count));
    }

    /// <summary>
    /// 每行_columns个，显示_count格
    /// </summary>
    public void RefreshItems(List<EquipmentInfo> _items, int _columns, int _count)
    {
        if (grid != null)
        {
            grid.maxPerLine = _columns;
        }
        Show(_items, _count);
    }

    /// <summary>
    /// 配置中的物品（id、数量），作预览显示
    /// </summary>
    public void RefreshItems(List<ItemValue> _items, int _columns, int _count)
    {
        List<EquipmentInfo> list = new List<EquipmentInfo>();
        for (int i = 0; i < _items.Count; i++)
        {
            list.Add(new EquipmentInfo(_items[i].eid, _items[i].count, EquipmentBelongTo.PREVIEW));
        }
        RefreshItems(list, _columns, _count);
    }

    /// <summary>
    /// 一键回收：显示中的物品格都标为回收
    /// </summary>
    public void SetRecycle()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].gameObject.activeSelf && !itemList[i].IsEmtpy)
            {
                itemList[i].isrecycle = true;
            }
        }
    }

    protected void Show(List<EquipmentInfo> _items, int _count)
    {
        Transform parent = grid != null ? grid.transform : transform;
        for (int i = itemList.Count; i < _count; i++)
        {
            ItemUI item = ItemUI.CreatNew(parent, Vector3.zero, Vector3.one, true);
            if (item == null)
            {
                // A failed creation stops growth, so fewer than _count cells may exist, and the
                // loop below uses only the existing list.
                break;
            }
            item.name = i.ToString();
            UIEventListener.Get(item.gameObject).onClick = OnClickItem;
            // The cell itself is stored as the listener parameter, so OnClickItem can get it back
            // from the clicked object.
            UIEventListener.Get(item.gameObject).parameter = item;
            itemList.Add(item);
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(i < _count);
            itemList[i].isrecycle = false;
            itemList[i].FillInfo(i < _items.Count ? _items[i] : null);
        }
        if (grid != null)
        {
            grid.repositionNow = true;
        }
    }

    protected void OnClickItem(GameObject _go)
    {
        selectItemUI = (ItemUI)UIEventListener.Get(_go).parameter;
        selectItemUI.OnShowTooltip(_go);
    }
}
