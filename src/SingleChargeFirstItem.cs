/*
 * Shows one first-charge reward slot. CreatNew clones this object under a parent, and SetData
 * toggles the effect object and fills an item icon that is created on first use.
 */
using st.net.NetBase;
using UnityEngine;

public class SingleChargeFirstItem : MonoBehaviour
{
    public UnityEngine.GameObject eff;
    public UnityEngine.GameObject point;

    protected ItemUI ui;

    public void SetData(EquipmentInfo eq,int _IsActive)
    {
        if (eff != null)
        {
            eff.SetActive(_IsActive == 1);
        }

        // The icon is created once under point and refilled on later calls.
        if (ui == null)
        {
            ItemUI t = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one, true);
            ui = t;
        }
        ui.gameObject.SetActive(true);
        ui.FillInfo(eq);
    }
    public SingleChargeFirstItem CreatNew(Transform _parent)
    {
        SingleChargeFirstItem tmp = Instantiate(this) as SingleChargeFirstItem;
        tmp.transform.parent = _parent;
        tmp.transform.localPosition = Vector3.zero;
        tmp.transform.localScale = Vector3.one;
        return tmp;
    }
}
