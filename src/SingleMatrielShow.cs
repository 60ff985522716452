/*
 * Shows one material's icon sprite and stack count from an EquipmentInfo, skipping any unassigned
 * widget.
 */
using UnityEngine;

public class SingleMatrielShow : MonoBehaviour
{
    public UISprite icon;
    public UILabel numLab;

    public SingleMatrielShow() { }
	
    public void SetData(EquipmentInfo _info)
    {
        if (icon != null)
        {
            icon.spriteName = _info.ImageMap;
        }
        if(numLab != null) {
            numLab.text = _info.StackCurCount.ToString();
        }
    }
}
