/*
 * Lets the player pick the single god equipment piece to strengthen and writes it to the manager's
 * current selection. SetData reads the existing selection, shows or hides the empty placeholder,
 * and opens the equipped tab. Each tab rebuilds list through its filter and then FillGodEquipItem.
 * Clicking a cell replaces curinfo, and OnClickConfirm copies curinfo back and closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 神装强化需求选择界面
/// </summary>
public class GodInstalledNeedStrengThenPanel : MonoBehaviour
{
    public UIToggle togCollBag;    // 背包神装
    public UIToggle togCollWear;   // 已装备神装
    public GameObject emptyObj;
    public UIScrollView uiScorll;
    public UIGrid point;
    public ItemUI singlePrefab;
    public UIButton confirmBtn;

    protected bool AllActiveTog;
    /// <summary>
    /// Shared by both tabs. Each filter replaces it with a new List, so removals don't alter the
    /// inventory's own collections.
    /// </summary>
    private List<EquipmentInfo> list;
    private EquipmentInfo curinfo;
    protected List<ItemUI> uiColl = new List<ItemUI>();

    void Awake()
    {
        UIEventListener.Get(togCollBag.gameObject).onClick = OnClickSelectBag;
        UIEventListener.Get(togCollWear.gameObject).onClick = OnClickSelectWear;
        if (confirmBtn != null)
            UIEventListener.Get(confirmBtn.gameObject).onClick = OnClickConfirm;
    }

    /// <summary>
    /// 背包
    /// </summary>
    void OnClickSelectBag(GameObject go)
    {
        BagSelectionConditions();
        FillGodEquipItem(list);
    }
    /// <summary>
    /// 背包筛选条件
    /// </summary>
    void BagSelectionConditions()
    {
        list = new List<EquipmentInfo>(GameCenter.inventoryMng.GetGodEquipList());
        for (int i = 0; i < list.Count; i++)
        {
            GodInstalledArmConfigRef config = ConfigMng.Instance.GetGodInstalledArmConfigRef(list[i].EID);
            // Drops pieces whose LV has reached config.uplimit, and the piece held in curinfo.
            // Because ConfirmSelect updates curinfo, switching tabs after clicking a cell also
            // hides that cell's piece.
            if (list[i].LV >= config.uplimit || (curinfo != null && curinfo.InstanceID == list[i].InstanceID))
            {
                list.Remove(list[i]);
                i--;
            }
        }
        list.Sort(SortGodLev);
    }
    /// <summary>
    /// 按神装星级从大到小（降序），同星级按类型从小到大（升序）
    /// </summary>
    protected int SortGodLev(EquipmentInfo Info1, EquipmentInfo Info2)
    {
        // Example: pieces (LV 7, slot 3), (LV 5, slot 2) and (LV 5, slot 1) sort to 7/3, then 5/1,
        // then 5/2.
        if (Info1.LV > Info2.LV)
        {
            return -1;
        }
        else if (Info1.LV < Info2.LV)
        {
            return 1;
        }
        else
        {
            if (Info1.Slot < Info2.Slot)
                return -1;
            else if (Info1.Slot > Info2.Slot)
                return 1;
            return 0;

        }
    }
    /// <summary>
    /// 已装备
    /// </summary>
    void OnClickSelectWear(GameObject go)
    {
        WearSelectionConditions();
        FillGodEquipItem(list);
    }
    /// <summary>
    /// 已装备筛选条件
    /// </summary>
    void WearSelectionConditions()
    {
        // Equipped pieces come from the dictionary's values and, unlike the bag list, are left
        // unsorted.
        list = new List<EquipmentInfo>(GameCenter.inventoryMng.GodEquipDictionary.Values);
        for (int i = 0; i < list.Count; i++)
        {
            GodInstalledArmConfigRef config = ConfigMng.Instance.GetGodInstalledArmConfigRef(list[i].EID);
            if (list[i].LV >= config.uplimit || (curinfo != null && curinfo.InstanceID == list[i].InstanceID))
            {
                list.Remove(list[i]);
                i--;
            }
        }
    }

    public void SetData()
    {
        curinfo = GameCenter.godInstalledMng.GetCurSelectInfo;
        bool wear = GameCenter.inventoryMng.GodEquipDictionary.Count > 0;
        bool bag = GameCenter.inventoryMng.GetGodEquipList().Count > 0;
        // The placeholder reflects unfiltered counts, so it stays hidden even when filtering
        // leaves the list empty.
        bool isfill = wear || bag;
        if (emptyObj != null && uiScorll != null)
        {
            emptyObj.SetActive(!isfill);
            uiScorll.gameObject.SetActive(isfill);
        }
        togCollWear.Set(true);
        WearSelectionConditions();
        FillGodEquipItem(list);
    }
    void FillGodEquipItem(List<EquipmentInfo> list)
    {
        if (point != null)
        {
            for (int i = 0; i < uiColl.Count; i++)
            {
                uiColl[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (uiColl.Count <= i)
                {
                    ItemUI go = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one);
                    // Group 1 links the cells' toggles, so checking one unchecks the others and
                    // only one piece stays chosen.
                    go.GetComponent<UIToggle>().group = 1;
                    uiColl.Add(go);
                }
                uiColl[i].gameObject.SetActive(true);
                uiColl[i].ShowTooltip = false;
                uiColl[i].GetComponent<UIToggle>().Set(false);
                UIEventListener.Get(uiColl[i].gameObject).onClick = ConfirmSelect;
                uiColl[i].FillInfo(list[i]);
                uiColl[i].ShowName();


            }
            point.Reposition();
        }
        if (uiScorll != null) uiScorll.SetDragAmount(0, 0.01f, false);
    }
    void ConfirmSelect(GameObject go)
    {
        // Any click on a cell, even one that unchecks it, makes that piece the pick.
        curinfo = go.GetComponent<ItemUI>().EQInfo;
    }
    void OnClickConfirm(GameObject go)
    {
        GameCenter.godInstalledMng.GetCurSelectInfo = curinfo;
        // With no pick, the manager's selection is set to null and the panel stays open.
        if (GameCenter.godInstalledMng.GetCurSelectInfo != null)
            gameObject.SetActive(false);

    }
}
