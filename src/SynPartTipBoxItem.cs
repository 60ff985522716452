/*
 * Shows one material cost as icon, name and an owned/needed count, colored by whether enough is
 * held.
 */
using UnityEngine;

public class SynPartTipBoxItem : MonoBehaviour
{
    public ItemUI ui;
    public UILabel matrielNameLab;
    public UILabel curNumLab;
    
    public void FillCostInfo(ItemValue _data)
    {
        if (ui != null && matrielNameLab != null && curNumLab != null)
        {
            EquipmentInfo tempEqu = new EquipmentInfo(_data.eid,_data.count,EquipmentBelongTo.PREVIEW,0);
            ui.FillInfo(tempEqu);
            matrielNameLab.text = tempEqu.ItemName;
            // Counts as enough when owned is at least the needed count; owning 5 of a needed 3
            // gives the first color and the text 5/3.
            bool iseEnough = (ulong)tempEqu.StackCurCount <= GameCenter.inventoryMng.GetNumberByID(tempEqu.EID);
            string numberStr = (iseEnough)?"[05FF4FFF]":"[FF0505FF]";
            curNumLab.text = numberStr + GameCenter.inventoryMng.GetNumberByID(tempEqu.EID) + "[-]/" + tempEqu.StackCurCount;
        }
    }
}
