/*
 * A gear list row: SetData shows the gear config's item icon, its colored name and a level text
 * taken from its quality, and passes a row click to the caller's callback with the icon and the
 * config. CreateNew instantiates the row prefab under a parent.
 */
using UnityEngine;

public class MountEqItem : MonoBehaviour
{
    public UIExGrid uiFather;

    public UILabel nameLab;
    public UILabel levelLab;

    [HideInInspector]
    public ItemUI item;

    public void SetData(MountequipRef _ref, System.Action<ItemUI, MountequipRef> _callback)
    {
        EquipmentInfo eq = new EquipmentInfo(_ref.itemID, EquipmentBelongTo.PREVIEW);
        // The icon is created once per row and refilled on later calls.
        if (item == null)
        {
            item = ItemUI.CreatNew(uiFather);
            item.FillInfo(eq);
        }
        else
        {
            item.FillInfo(eq);
        }
        // The icon's collider is turned off so the icon does not take clicks for itself; the row's
        // onClick below is the click path.
        item.GetComponent<BoxCollider>().enabled = false;
        nameLab.text = "[b]" + eq.ItemStrColor + _ref.mountequipmentName;
        levelLab.text = "[b]Lv." + _ref.quality;

        // Assigned with =, so only the latest config and callback are used; a null callback makes
        // the click do nothing.
        UIEventListener.Get(gameObject).onClick = (x) =>
        {
            if (_callback != null)
                _callback(this.item, _ref);
        };
    }

    public static MountEqItem CreateNew(Transform _parent)
    {
        GameObject go = null;
        Object prefab = exResources.GetResource(ResourceType.GUI, "Mount/Single_gear");
        go = Instantiate(prefab) as GameObject;
        prefab = null;
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        MountEqItem script = go.GetComponent<MountEqItem>();
        if (script == null)
        {
            script = go.AddComponent<MountEqItem>();
        }
        return script;
    }
}
