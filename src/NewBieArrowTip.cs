/*
 * Places the tip as NewBieTip does, then shows the right arrow only for eType 0 and the down arrow
 * only for eType 1. Any other eType hides both arrows.
 */
using UnityEngine;

/// <summary>
/// 新手指引的箭头加提示条：箭头朝右（eType 0）或朝下（eType 1）指向目标，提示条的位置同NewBieTip
/// </summary>
public class NewBieArrowTip : NewBieTip
{
    public GameObject arrowRight;
    public GameObject arrowDown;

    public override void FillInfo(NewGuideRef _ref, Vector3 _pos, Vector3 _range)
    {
        base.FillInfo(_ref, _pos, _range);
        if (arrowRight != null)
        {
            arrowRight.SetActive(_ref.eType == 0);
        }
        if (arrowDown != null)
        {
            arrowDown.SetActive(_ref.eType == 1);
        }
    }
}
