/*
 * One material slot shows the held count over the required count, green when enough is held and
 * red otherwise, plus a preview icon. SetData creates the icon ItemUI under itemPoint on first use
 * and reuses it on later calls. CreatNew clones the slot under a parent.
 */
using UnityEngine;

public class SingleMatrielItem : MonoBehaviour {

    public GameObject itemPoint;
    public UILabel numLab;
    protected ItemUI itemColl;

    public void SetData(ItemValue _item) {
        if (numLab != null) {
            numLab.text = GameCenter.inventoryMng.GetNumberByID(_item.eid) + "/" + _item.count;
            numLab.color = GameCenter.inventoryMng.GetNumberByID(_item.eid) >= (ulong)_item.count ? Color.green : Color.red;
        }
        if (itemPoint != null) {
            if (itemColl == null) {
                itemColl = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);
            }
            itemColl.gameObject.SetActive(true);
            // The preview carries only the item id; the count is shown in numLab instead.
            itemColl.FillInfo(new EquipmentInfo(_item.eid, EquipmentBelongTo.PREVIEW, 0));
        }
    }

    public SingleMatrielItem CreatNew(Transform _parent) {
        SingleMatrielItem _new = Instantiate(this);
        _new.transform.parent = _parent;
        _new.transform.localPosition = Vector3.zero;
        _new.transform.localScale = Vector3.one;
        return _new;
    }
}
