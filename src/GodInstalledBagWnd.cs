/*
 * Shows the god-installed bag. On enable and on every backpack update, it copies the manager's bag
 * list into the grid, sizes the grid to the total slot count and writes a used/total label. The
 * expand button shows a message once the bag level reaches a configured cap. Below the cap, it
 * asks for confirmation and sends the expand request only when confirmed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodInstalledBagWnd : MonoBehaviour {
    public ItemUIContainer itemUIContainer;
    public UIButton expandButton;
    public UILabel labBagCount;

    void Awake() {
        if (expandButton != null) {
            UIEventListener.Get(expandButton.gameObject).onClick = OnClickExpandBtn;
        }

        itemUIContainer.CurFilterType = ItemUIContainer.FilterType.All;
    }

    void OnEnable() {
        GameCenter.inventoryMng.OnBackpackUpdate += RefreshItems;

        RefreshItems();
    }

    void OnDisable() {
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItems;
    }

    protected void RefreshItems() {
        List<EquipmentInfo> items = new List<EquipmentInfo>(GameCenter.inventoryMng.RealGodInstalledBackPackList);
        int bagCount = GameCenter.inventoryMng.GodInstalledTotalBagNum;

        if (itemUIContainer != null) {
            itemUIContainer.MaxGridCount = bagCount;
            itemUIContainer.RefreshItems(items);
        }

        if (labBagCount != null) {
            // For example, 12 items in a 40-slot bag show "12/40".
            labBagCount.text = items.Count + "/" + bagCount;
        }
    }

    void OnClickExpandBtn(GameObject obj) {
        // The cap and the value shown in the confirmation both come from config parameters, and
        // the cancel callback does nothing.
        if (GameCenter.inventoryMng.GodBaglv >= ConfigMng.Instance.GetParaRef(1247).val) {
            GameCenter.messageMng.AddClientMsg(551);
        }
        else {
            GameCenter.messageMng.AddClientMsg(159
                , new string[] { ConfigMng.Instance.GetParaRef(1245).val.ToString() }
                , (object[] args) => { GameCenter.inventoryMng.C2S_ExpandGodBag(); }
                , (object[] args) => { return; }
                );
        }
    }
}
