/*
 * A single suit row: it shows the suit name and calls back with its config when clicked. It shows
 * a red point when some illustration of the suit that is not yet activated can be activated with a
 * god equip the player holds. The check runs again on every red-point update while the row is
 * enabled.
 */
using st.net.NetBase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodIllustratedSuitItem : MonoBehaviour {
    public UILabel nameLab;
    public GameObject redPoint;

    protected GodInstalledillustrationSuitRef curdata;

    void OnEnable() {
        GameCenter.mainPlayerMng.UpdateRedPointFun += updateRedPoint;
    }

    void OnDisable() {
        GameCenter.mainPlayerMng.UpdateRedPointFun -= updateRedPoint;
    }

    public void SetData(GodInstalledillustrationSuitRef _data, Action<GodInstalledillustrationSuitRef> _callback) {
        this.curdata = _data;
        if (nameLab != null) {
            nameLab.text = _data.name;
        }
        // The lambda captures _data, so a reused row reports the config from its latest SetData.
        UIEventListener.Get(gameObject).onClick = (GameObject a) => { _callback(_data); };
        updateRedPoint();
    }

    void updateRedPoint() {
        if (redPoint != null) {
            redPoint.SetActive(false);
        }

        if (this.curdata == null) {
            return;
        }

        // Gathers the single illustration ids of every suit listed in guishu, then drops those
        // already activated. For example, contain lists [11, 12] with 11 activated leave [12].
        List<int> list = new List<int>();
        for (int i = 0; i < this.curdata.guishu.Count; i++) {
            GodInstalledillustrationRef refInstance = ConfigMng.Instance.GetGodInstalledConfigRef(this.curdata.guishu[i]);
            list.AddRange(refInstance.contain);
        }

        for (int i = 0; i < list.Count; i++) {
            for (int j = 0; j < GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list.Count; j++) {
                int newid = (int)GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list[j].id;
                if (list[i] == newid) {
                    list.Remove(list[i]);
                    // Stepping i back after a removal keeps the element that shifted into slot i
                    // from being skipped.
                    i--;
                    break;
                }
            }
        }

        List<EquipmentInfo> listinfo = GameCenter.inventoryMng.GetGodEquipList();
        for (int i = 0; i < list.Count; i++) {
            GodInstalledSingleillustrationRef singlerefInstance = ConfigMng.Instance.GetGodSingleInstalledConfigRef(list[i]);

            for (int j = 0; j < listinfo.Count; j++) {
                // A match needs the same equip id and a level equal to the consume count, the same
                // rule the activation panel uses.
                if (listinfo[j].EID == singlerefInstance.consume.eid && listinfo[j].LV == singlerefInstance.consume.count) {
                    if (redPoint != null) {
                        redPoint.SetActive(true);
                    }
                    break;
                }
            }
        }
    }
}
