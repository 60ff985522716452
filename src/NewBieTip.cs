/*
 * Writes the guide text and places the tip beside the target, offset sideways by half of _range.x.
 */
using UnityEngine;

/// <summary>
/// 新手指引的提示条：显示指引文字，放在指引目标的右边（direction 0）或左边（direction 1）
/// </summary>
public class NewBieTip : MonoBehaviour
{
    public UILabel textLab;

    public virtual void FillInfo(NewGuideRef _ref, Vector3 _pos, Vector3 _range)
    {
        if (textLab != null)
        {
            textLab.text = _ref.text;
        }
        // Any direction other than 1 goes right. For example, _pos.x 100 and _range.x 60 give 130,
        // or 70 when direction is 1.
        float offsetX = _ref.direction == 1 ? -_range.x / 2f : _range.x / 2f;
        transform.localPosition = new Vector3(_pos.x + offsetX, _pos.y, _pos.z);
    }
}
