/*
 * The detail panel for one illustration. It shows the equip icon, the name with the required
 * level, the attributes granted, whether it is activated, and the activation cost. The button
 * sends an activation request for the current illustration id. While enabled, the panel redraws
 * whenever the manager raises its illustration info event. SetDisPlay must run first, because
 * FillInfo reads curdata.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

public class IllustratedActivePanel : MonoBehaviour {
    public UITexture godIllustratedIcon; //神器图片
    public UILabel curStrengthenLv; //装备名字等级
    public UILabel[] attrName = new UILabel[2]; //属性名字
    public UILabel[] attrVal = new UILabel[2]; //属性值
    public UIButton godIllustratedBtn; //激活按钮
    public UISpriteEx godIllustratedBtnIcon; //激活按钮背景
    public GameObject activeObj; //已激活
    public GameObject unActiveObj; //未激活
    public UILabel activeCostLab;
    protected GodInstalledSingleillustrationRef curdata;

    void Awake() {
        if (godIllustratedBtn != null) {
            UIEventListener.Get(godIllustratedBtn.gameObject).onClick = OnClickActive;
        }
    }

    void OnEnable() {
        GameCenter.godInstalledMng.OnGodInstalledIllustrationInfoEvent += FillInfo;
    }

    void OnDisable() {
        GameCenter.godInstalledMng.OnGodInstalledIllustrationInfoEvent -= FillInfo;
    }

    void OnClickActive(GameObject go) {
        GameCenter.godInstalledMng.C2S_AskGodInstalledTagActive(curdata.id);
    }

    public void SetDisPlay(GodInstalledSingleillustrationRef _data) {
        this.curdata = _data;
        FillInfo();
    }

    void FillInfo() {
        GodInstalledArmConfigRef armrefInstance = ConfigMng.Instance.GetGodInstalledArmConfigRef(curdata.consume.eid);
        // A preview equipment is built from the consumed equip id and used only for its display
        // name.
        EquipmentInfo info = new EquipmentInfo(curdata.consume.eid, EquipmentBelongTo.PREVIEW, 0);

        if (godIllustratedIcon != null) {
            Texture tex = exResources.GetResource(ResourceType.TEXTURE, armrefInstance.icon) as Texture;
            godIllustratedIcon.mainTexture = tex;
        }

        if (curStrengthenLv != null) {
            curStrengthenLv.text = info.ItemName + "+" + curdata.consume.count;
        }

        bool isHave = false;

        if (activeObj != null && unActiveObj != null) {
            if (GameCenter.godInstalledMng.GetCurGodInstalldeillustrated != null) {
                for (int i = 0; i < GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list.Count; i++) {
                    id_list list = GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list[i];
                    if (list.id == curdata.id) {
                        isHave = true;
                        break;
                    }
                }
            }
            activeObj.SetActive(isHave);
            unActiveObj.SetActive(!isHave);
        }

        if (activeCostLab != null) {
            activeCostLab.gameObject.SetActive(!isHave); ;
            activeCostLab.text = "[" + info.ItemName + "+" + curdata.consume.count + "]  x 1";
        }

        if (godIllustratedBtn != null && godIllustratedBtnIcon != null) {
            // Disabling the collider stops further activation requests once the illustration is
            // active.
            godIllustratedBtn.GetComponent<BoxCollider>().enabled = !isHave;

            bool haveEquip = false;
            List<EquipmentInfo> listinfo = GameCenter.inventoryMng.GetGodEquipList();
            for (int i = 0; i < listinfo.Count; i++) {
                if (listinfo[i].EID == curdata.consume.eid && listinfo[i].LV == curdata.consume.count) {
                    haveEquip = true;
                    break;
                }
            }
            // Only an illustration that is not yet activated, and whose exact equip and level is
            // in the god equip list, gets ColorGray_Empty. An activated one, or one whose equip is
            // missing, gets ColorGray_Normal.
            godIllustratedBtnIcon.IsGray = isHave ? UISpriteEx.ColorGray.ColorGray_Normal : !isHave && !haveEquip ? UISpriteEx.ColorGray.ColorGray_Normal : UISpriteEx.ColorGray.ColorGray_Empty;
        }

        // The attribute count must not exceed the length of attrName and attrVal.
        for (int i = 0; i < curdata.attribute.Count; i++) {
            attrName[i].text = ConfigMng.Instance.GetAttributeTypeName(curdata.attribute[i].tag);
            attrVal[i].text = curdata.attribute[i].value.ToString();
        }
    }
}
