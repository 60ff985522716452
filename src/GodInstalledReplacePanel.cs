/*
 * Lists the god equips that can go into the selected slot and shows the current one on top when
 * the slot is filled. SetAttribute filters the god equip list, then reuses or creates one row per
 * remaining equip. Each row gets Closepanel, so choosing one hides the panel.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledReplacePanel : MonoBehaviour {
    public SingleGodInstalldeItem curEquipObj;
    public GameObject curUnEquipObj;
    public UIScrollView scorll;
    public UIGrid equipPoint;
    public SingleGodInstalldeItem singlePrefab;
    protected List<SingleGodInstalldeItem> allGodColl = new List<SingleGodInstalldeItem>();
    void Awake() {

    }

    public void SetAttribute(EquipmentInfo _info) {

        if (curEquipObj != null && curUnEquipObj != null) {
            curUnEquipObj.SetActive(_info == null);
            curEquipObj.gameObject.SetActive(!(_info == null));
        }
        List<EquipmentInfo> listinfo = GameCenter.inventoryMng.GetGodEquipList();
        // With an item equipped, equips whose slot is a key in GodEquipDictionary are dropped,
        // except the one in the same slot as _info. With none equipped, every such equip is
        // dropped.
        if (_info != null) {
            curEquipObj.SetData(_info, null);
            for (int i = 0; i < listinfo.Count; i++) {
                if (GameCenter.inventoryMng.GodEquipDictionary.ContainsKey(listinfo[i].Slot) && listinfo[i].Slot != _info.Slot) {
                    listinfo.Remove(listinfo[i]);
                    // Stepping back keeps the next element from being skipped after the removal.
                    i--;
                }
            }
        }
        else {
            for (int i = 0; i < listinfo.Count; i++) {
                if (GameCenter.inventoryMng.GodEquipDictionary.ContainsKey(listinfo[i].Slot)) {
                    listinfo.Remove(listinfo[i]);
                    i--;
                }
            }
        }

        if (equipPoint != null) {
            // Rows are pooled: all are hidden, missing ones are created, and the first
            // listinfo.Count rows are shown again, so rows are never destroyed.
            for (int i = 0; i < allGodColl.Count; i++) {
                allGodColl[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < listinfo.Count; i++) {
                if (allGodColl.Count <= i) {
                    SingleGodInstalldeItem item = singlePrefab.CreateNew(equipPoint.transform);
                    allGodColl.Add(item);
                }
                allGodColl[i].gameObject.SetActive(true);
                allGodColl[i].SetData(listinfo[i], Closepanel);
            }
            equipPoint.Reposition();
        }

        if (scorll != null) {
            scorll.SetDragAmount(0, 0.01f, false);
        }
    }

    void Closepanel() {
        this.gameObject.SetActive(false);
    }
}
