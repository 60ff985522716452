/*
 * A single illustration cell inside a suit, looked up by id. It shows the icon in color when
 * activated and gray otherwise, along with the equip name and required level. A red point appears
 * when the illustration is not activated but a god equip with the exact id and level is held.
 * Clicking passes the config to the callback, which opens the activation panel.
 */
using st.net.NetBase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SingleIllustratedItem : MonoBehaviour {
    public UITexture godIllustratedIcon; //神器图片
    public GameObject activeObj; //已激活
    public GameObject unActiveObj; //未激活
    public GameObject redPoint;
    public UILabel nameLab; //名字
    public UILabel curStrengthenLv; //等级

    public void DisPlayillustrated(int _index, Action<GodInstalledSingleillustrationRef> _callBack) {
        GodInstalledSingleillustrationRef curdata = ConfigMng.Instance.GetGodSingleInstalledConfigRef(_index);
        GodInstalledArmConfigRef armrefInstance = ConfigMng.Instance.GetGodInstalledArmConfigRef(curdata.consume.eid);

        bool isHave = false;
        if (activeObj != null && unActiveObj != null) {
            if (GameCenter.godInstalledMng.GetCurGodInstalldeillustrated != null) {
                for (int i = 0; i < GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list.Count; i++) {
                    id_list list = GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list[i];
                    if (list.id == _index) {
                        isHave = true;
                        break;
                    }
                }
            }
            activeObj.SetActive(isHave);
            unActiveObj.SetActive(!isHave);
        }

        if (godIllustratedIcon != null) {
            Texture tex = exResources.GetResource(ResourceType.TEXTURE, armrefInstance.icon) as Texture;
            godIllustratedIcon.mainTexture = tex;

            // The state is marked by swapping the shader, not the texture, so one icon asset
            // serves both states.
            godIllustratedIcon.shader = isHave ? Shader.Find("Unlit/Transparent Colored") : Shader.Find("Unlit/Transparent Colored Gray");
        }

        if (redPoint != null) {
            redPoint.SetActive(false);
            // A new list is built from the manager's list, so this loop reads a copy.
            List<EquipmentInfo> listinfo = new List<EquipmentInfo>(GameCenter.inventoryMng.GetGodEquipList());

            for (int i = 0; i < listinfo.Count; i++) {
                if (listinfo[i].EID == curdata.consume.eid && listinfo[i].LV == curdata.consume.count) {
                    // The point is set only on a match, and only if the illustration is not
                    // activated. For example, if level 3 is required and only level 4 is held, it
                    // stays hidden.
                    redPoint.SetActive(!isHave);
                    break;
                }
            }
        }

        if (nameLab != null) {
            EquipmentInfo info = new EquipmentInfo(curdata.consume.eid, EquipmentBelongTo.PREVIEW, 0);
            nameLab.text = info.ItemName;
        }
        if (curStrengthenLv != null) {
            curStrengthenLv.text = "+" + curdata.consume.count;
        }

        if (curdata != null) {
            UIEventListener.Get(this.gameObject).onClick = (GameObject a) => { _callBack(curdata); };
        }
    }

    /// <summary>
    /// The same pooling clone as IllustratedItem.CreateNew: a copy placed at the parent's origin
    /// with unit scale.
    /// </summary>
    public SingleIllustratedItem CreateNew(Transform _parent) {
        GameObject go = GameObject.Instantiate(gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        SingleIllustratedItem item = go.GetComponent<SingleIllustratedItem>();
        if (item == null) {
            item = go.AddComponent<SingleIllustratedItem>();
        }
        return item;
    }
}
