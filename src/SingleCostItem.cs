/*
 * Shows one cost item: its icon from a preview EquipmentInfo, and its required count tinted by
 * whether the inventory holds enough.
 */
using UnityEngine;

public class SingleCostItem : MonoBehaviour {

    public UISprite Icon;
    public UILabel numLab;

    public void SetData(ItemValue item)
    {
        EquipmentInfo info = new EquipmentInfo(item.eid, EquipmentBelongTo.PREVIEW);
        if(Icon != null)
        {
            Icon.spriteName = info.ImageMap;
            Icon.MakePixelPerfect();
        }
        if(numLab != null)
        {
            ulong itemnum = GameCenter.inventoryMng.GetNumberByID(item.eid);
            string color = null;
            // The first color tag is used when the held count meets or exceeds the requirement,
            // the second when it falls short.
            if ((ulong)item.count <= itemnum)
            {
                color = "[00FF5AFF]";
            }
            else
            {
                color = "[FF0000FF]";
            }
            numLab.text = color + item.count;
        }
    }
}
