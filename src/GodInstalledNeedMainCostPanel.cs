/*
 * Lets the player choose pieces matching one main cost requirement, a given item ID at an exact
 * level, and records their instance IDs in the manager's main-cost dictionary under the
 * requirement's index. SetData filters the candidates and passes them to FillGodEquipItem, which
 * reuses pooled ItemUI cells, and ConfirmSelect tracks checked cells in curSelectinfoid.
 * OnClickConfirm validates the total against needNum, merges, hides the panel and raises the
 * manager's selection event. It relies on SetData having set curdata first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GodInstalledNeedMainCostPanel : MonoBehaviour
{
    public UIToggle togCollBag;
    public GameObject emptyObj;
    public UIScrollView uiScorll;
    public UIGrid point;
    public ItemUI singlePrefab;
    public UIButton confirmBtn;

    protected bool AllActiveTog;
    /// <summary>
    /// Kept so a click on the bag tab can rebuild the same filtered view.
    /// </summary>
    protected UpLvNeedOne curdata;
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
        List<EquipmentInfo> list = GameCenter.inventoryMng.GetGodEquipList();
        FillGodEquipItem(list);
    }
    
    public void SetData(UpLvNeedOne _data, int _index) {

        curdata = _data;
        curcostIndex = _index;
        List<EquipmentInfo> list = GameCenter.godInstalledMng.GetRemoveSelectedGodInstalled();

        // Clearing here pairs with FillGodEquipItem unchecking every cell, so stale IDs can't be
        // confirmed.
        curSelectinfoid.Clear();

        // Both item ID and level must match exactly. Unlike the common-cost filter, no value acts
        // as a wildcard.
        for (int i = 0; i < list.Count; i++)
        {
            // 道具Id
            bool _itemId = list[i].EID == _data.itemId;
            // 等级
            bool _lv = list[i].LV == _data.needLv;

            if (!_itemId || !_lv)
            {
                list.Remove(list[i]);
                // i is decremented so the loop revisits the index that now holds the next element.
                i--;
            }
        }
        bool isfill = list.Count > 0;
        if (emptyObj != null && uiScorll != null)
        {
            emptyObj.SetActive(!isfill);
            uiScorll.gameObject.SetActive(isfill);
        }
        // Set(true) marks the bag tab without running OnClickSelectBag, which would run this
        // method again.
        togCollBag.Set(true);

        if (isfill == false)
            return;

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
                    // Group 0 puts the toggle in no group, which lets several cells be checked
                    // together.
                    go.GetComponent<UIToggle>().group = 0;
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
        // Resets the scroll view near its start after rebuilding.
        if (uiScorll != null) uiScorll.SetDragAmount(0, 0.01f, false);
    }

    void ConfirmSelect(GameObject go)
    {
        // The toggle state decides the action: a checked cell adds its instance ID, and an
        // unchecked cell removes the ID if present.
        if (go.GetComponent<UIToggle>().value)
            curSelectinfoid.Add(go.GetComponent<ItemUI>().EQInfo.InstanceID);
        else
        {
            if (curSelectinfoid.Contains(go.GetComponent<ItemUI>().EQInfo.InstanceID))
                curSelectinfoid.Remove(go.GetComponent<ItemUI>().EQInfo.InstanceID);
        }
    }
    void OnClickConfirm(GameObject go)
    {
        // A fresh copy is stored, so clearing curSelectinfoid in a later SetData leaves the saved
        // picks untouched.
        List<int> uids = new List<int>();
        for (int i = 0; i < curSelectinfoid.Count; i++)
        {
            uids.Add(curSelectinfoid[i]);
        }


       int mainNum = GameCenter.godInstalledMng.GetMainCostList.ContainsKey(curcostIndex) ? GameCenter.godInstalledMng.GetMainCostList[curcostIndex].Count : 0;
        int cDuplicate = mainNum + uids.Count;
        // For example, with needNum 2 and none stored, 1 or 2 picks are accepted. With 2 already
        // stored, any further pick makes 3 and is refused with client message 824.
        if (uids.Count > 0 && cDuplicate <= curdata.needNum)
        {
            if (!GameCenter.godInstalledMng.GetMainCostList.ContainsKey(curcostIndex))
                GameCenter.godInstalledMng.GetMainCostList.Add(curcostIndex, uids);
            else
                GameCenter.godInstalledMng.GetMainCostList[curcostIndex].AddRange(uids);

            if (GameCenter.godInstalledMng.GetMainCostList.Count > 0)
            {
                gameObject.SetActive(false);
                GameCenter.godInstalledMng.OnGodInstalledCurSelectInfoEvent();
            }
        }
        else
            GameCenter.messageMng.AddClientMsg(824);
    }
}
