/*
 * One candidate row in the god equipment replace list. SetData fills an item icon, a name built
 * from the suit name, slot and level, and attribute lines from the strengthening config. It also
 * binds the replace button to send an add request for the manager's currently selected position.
 * CreateNew clones the row under a given parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleGodInstalldeItem : MonoBehaviour {

    /// <summary>
    /// 神装替换：神装物品信息
    /// </summary>
    public GameObject itemPoint;

    /// <summary>
    /// 神装替换：神装ItemUI
    /// </summary>
    protected ItemUI ui;

    /// <summary>
    /// 神装替换：神装物品信息
    /// </summary>
    public UILabel nameDesLab;

    /// <summary>
    /// 神装替换：神装属性
    /// </summary>
    public UIGrid attrPoint;

    /// <summary>
    /// 神装替换：神装属性默认属性
    /// </summary>
    public UILabel attrOneLab;

    /// <summary>
    /// 神装替换：神装属性列表
    /// </summary>
    protected List<UILabel> attrList = new List<UILabel>();

    /// <summary>
    /// 神装替换：一键替换按钮
    /// </summary>
    public UIButton replaceBtn;

    public void SetData(EquipmentInfo _info,System.Action _callback = null)
    {
        // The ItemUI is created lazily on the first SetData and reused on later calls. It is only
        // created when itemPoint is assigned, yet it is used unconditionally right after.
        if (ui == null && itemPoint != null){
            ui = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);
        }
        ui.FillInfo(_info);
        ui.ShowName();

        if (nameDesLab != null && attrOneLab != null) {
            GodInstalledStrengThenRef strengThenRef = ConfigMng.Instance.GetGodInstalledStrengThenRef(_info.EID, _info.LV);
            GodInstalledArmConfigRef godArmConfigRef = ConfigMng.Instance.GetGodInstalledArmConfigRef(_info.EID);
            GodInstalledSuitRef godSuitArmConfigRef = ConfigMng.Instance.GetGodInstalledSuitConfigRef(godArmConfigRef.ascription);

            //神装替换：神装名称
            nameDesLab.text = godSuitArmConfigRef.name + " " + _info.GetGodEquipmentSlot() + "+" + _info.LV;

            if (attrPoint != null) {
                //神装替换：神装属性
                for (int i = 0; i < attrList.Count; ++i) {
                    attrList[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < strengThenRef.attribute.Count; ++i) {
                    if (attrList.Count <= i) {
                        // The default attribute label serves as the template for each pooled line.
                        UILabel go = Instantiate(attrOneLab) as UILabel;
                        go.transform.parent = attrPoint.transform;
                        go.transform.localScale = Vector3.one;
                        attrList.Add(go);
                    }
                    attrList[i].gameObject.SetActive(true);
                    attrList[i].text = ConfigMng.Instance.GetAttributeTypeName(strengThenRef.attribute[i].tag) + ": +" + strengThenRef.attribute[i].value;
                }
                attrPoint.Reposition();
            }
        }

        if (replaceBtn != null)
        {
            // The onClick delegate is replaced rather than added, so the button always acts on the
            // _info from the most recent SetData call.
            UIEventListener.Get(replaceBtn.gameObject).onClick = delegate (GameObject a)
            {
                // Sends the add request with the piece's instance ID and the selected slot
                // position, makes this piece the shared selection, and then runs the optional
                // callback.
                GameCenter.godInstalledMng.C2S_AskGodInstalledAdd(_info.InstanceID, GameCenter.godInstalledMng.GetCurSelectPos);
                GameCenter.godInstalledMng.GetCurSelectInfo = _info;
                if (_callback != null)
                {
                    _callback();
                }
            };
        }
    }



    /// <summary>
    /// 克隆对象
    /// </summary>
    /// <param name="_parent">克隆对象父目录</param>
    public SingleGodInstalldeItem CreateNew(Transform _parent)
    {
        // Clones this row's whole GameObject and resets its local position and scale under the new
        // parent. The component is added if the clone lacks it.
        GameObject obj = Object.Instantiate(gameObject) as GameObject;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        SingleGodInstalldeItem item = obj.GetComponent<SingleGodInstalldeItem>();
        if (item == null)
        {
            item = obj.AddComponent<SingleGodInstalldeItem>();
        }
        return item;
    }
}
