/*
 * Lets the player pick several god equipment pieces for one common cost entry, then stores their
 * instance IDs in the manager's common-cost dictionary under that entry's index. SetData filters
 * the candidates and hands them to FillGodEquipItem, which reuses pooled ItemUI cells. Clicking a
 * cell updates curSelectinfoid through ConfirmSelect. OnClickConfirm checks the running total
 * against needNum, merges the picks, hides the panel and raises the manager's selection event.
 * SetData must run before confirming, because OnClickConfirm reads curdata.needNum and
 * curcostIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GodInstalledNeedCommonCostPanel : MonoBehaviour
{
    public UIToggle togCollBag;
    public GameObject emptyObj;
    public UIScrollView uiScorll;
    public UIGrid point;
    public ItemUI singlePrefab;
    public UIButton confirmBtn;

    protected bool AllActiveTog;
    /// <summary>
    /// Requirement and dictionary key from the last SetData. OnClickSelectBag replays them so the
    /// bag tab shows the filtered list again.
    /// </summary>
    protected UpLvNeedTwo curdata;
    protected List<ItemUI> uiColl = new List<ItemUI>();
    private List<int> curSelectinfoid = new List<int>();
    protected int curcostIndex = -1;


    void Awake()
    {
        UIEventListener.Get(togCollBag.gameObject).onClick = OnClickSelectBag;
        if (confirmBtn != null)
            UIEventListener.Get(confirmBtn.gameObject).onClick = OnClickConfirm;
    }


    void OnClickSelectBag(GameObject go)
    {
        if (curdata != null)
        {
            SetData(curdata, curcostIndex);
            return;
        }
        // Without a requirement, the tab falls back to the whole god equipment list, unfiltered.
        List<EquipmentInfo> list = GameCenter.inventoryMng.GetGodEquipList();
        FillGodEquipItem(list);
    }

    public void SetData(UpLvNeedTwo _data,int _index) {
        curdata = _data;
        curcostIndex = _index;
        List<EquipmentInfo> list = GameCenter.godInstalledMng.GetRemoveSelectedGodInstalled();

        // Refreshing discards earlier picks, which matches FillGodEquipItem resetting every cell
        // to unchecked.
        curSelectinfoid.Clear();

        // A slot or ascription of 0 in the requirement matches any piece, and a piece with no arm
        // config passes the ascription test, while level must match exactly. For example, slot 0
        // with needLv 5 keeps every level-5 piece whose ascription fits.
        for (int i = 0; i < list.Count; i++)
        {
            // 装备类型
            bool _slot = (int)list[i].Slot == _data.slot || _data.slot == 0;
            // 等级
            bool _lv = list[i].LV == _data.needLv;
            // 神装栏类型
            GodInstalledArmConfigRef godInstalledArmConfigRef = ConfigMng.Instance.GetGodInstalledArmConfigRef(list[i].EID);
            bool _ascription = godInstalledArmConfigRef != null ? godInstalledArmConfigRef.ascription == _data.ascription || _data.ascription == 0 : true;
            
            if (!_slot || !_lv || !_ascription)
            {
                list.Remove(list[i]);
                // Stepping i back after a removal keeps the loop from skipping the element that
                // slid into this index.
                i--;
            }
        }
        bool isfill = list.Count > 0;
        if (emptyObj != null && uiScorll != null)
        {
            emptyObj.SetActive(!isfill);
            uiScorll.gameObject.SetActive(isfill);
        }
        togCollBag.Set(true);

        if (isfill == false)
            return;

        FillGodEquipItem(list);


    }
    void FillGodEquipItem( List<EquipmentInfo> list)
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
                    // Group 0 leaves each cell's toggle independent, so several pieces can be
                    // checked at once.
                    go.GetComponent<UIToggle>().group = 0;
                    uiColl.Add(go);
                }
                uiColl[i].gameObject.SetActive(true);
                uiColl[i].ShowTooltip = false;
                uiColl[i].GetComponent<UIToggle>().Set(false);
                // Reassigning onClick replaces any earlier handler, so a reused cell never fires
                // ConfirmSelect twice.
                UIEventListener.Get(uiColl[i].gameObject).onClick = ConfirmSelect;
                uiColl[i].FillInfo(list[i]);
                uiColl[i].ShowName();

            }
            point.Reposition();
        }
        if (uiScorll != null) uiScorll.SetDragAmount(0, 0.01f, false);
    }

    void ConfirmSelect(GameObject go) {
        if (go.GetComponent<UIToggle>().value)
            curSelectinfoid.Add(go.GetComponent<ItemUI>().EQInfo.InstanceID);
        else
        {
            if(curSelectinfoid.Contains(go.GetComponent<ItemUI>().EQInfo.InstanceID))
                curSelectinfoid.Remove(go.GetComponent<ItemUI>().EQInfo.InstanceID);
        }
    }
    void OnClickConfirm(GameObject go)
    {
        // Copying keeps the stored list separate from curSelectinfoid, which SetData clears on the
        // next refresh.
        List<int> uids = new List<int>();
        for (int i = 0; i < curSelectinfoid.Count; i++)
        {
            uids.Add(curSelectinfoid[i]);
        }
        int mainNum = GameCenter.godInstalledMng.GetCommonCostList.ContainsKey(curcostIndex) ? GameCenter.godInstalledMng.GetCommonCostList[curcostIndex].Count : 0;
        int cDuplicate = mainNum + uids.Count;
        // At least one pick is needed, and the total stored for this index may not exceed needNum.
        // For example, with needNum 3 and 1 already stored, 2 picks are accepted (total 3) but 3
        // picks are rejected (total 4) and client message 824 is shown.
        if (uids.Count > 0 && cDuplicate <= curdata.needNum)
        {
            if (!GameCenter.godInstalledMng.GetCommonCostList.ContainsKey(curcostIndex))
                GameCenter.godInstalledMng.GetCommonCostList.Add(curcostIndex, uids);
            else
                GameCenter.godInstalledMng.GetCommonCostList[curcostIndex].AddRange(uids);

            if (GameCenter.godInstalledMng.GetCommonCostList.Count > 0) 
            {
                // The panel hides only after a successful merge. A rejection leaves it open with
                // the picks intact.
                gameObject.SetActive(false);
                GameCenter.godInstalledMng.OnGodInstalledCurSelectInfoEvent();
            }
        }
        else
            GameCenter.messageMng.AddClientMsg(824);
    }
}
