/*
 * Shows one attribute row: a name looked up from the attribute tag, the current value, and an
 * optional improved value. Both public fill methods turn their input into strings and hand them to
 * SetData, which skips any label that is not assigned.
 */
using UnityEngine;

/// <summary>
/// 一条属性：属性名、当前值，有提升时显示提升后的值
/// </summary>
public class SingleAttrItem : MonoBehaviour
{
    public UILabel attrName;
    public UILabel attrValue;
    public UILabel nextValue;

    /// <summary>
    /// 值为文字时（valueOne当前，valueTwo提升后，为空则不显示）
    /// </summary>
    public void FillInfo(ProperSinger _info)
    {
        SetData(_info.tag, _info.valueOne, _info.valueTwo);
    }

    /// <summary>
    /// 值为数字时：当前值，提升后的值大于0时一并显示
    /// </summary>
    public void FillInfoSimple(ProperSinger _info)
    {
        // Example: before 120 and after 0 give "120" and an empty next value, so the improved
        // label is hidden. Only a positive after value is shown.
        SetData(_info.tag, _info.before.ToString(), _info.after > 0 ? _info.after.ToString() : string.Empty);
    }

    protected void SetData(ActorPropertyTag _tag, string _value, string _next)
    {
        if (attrName != null)
        {
            attrName.text = ConfigMng.Instance.GetAttributeTypeName(_tag);
        }
        if (attrValue != null)
        {
            attrValue.text = _value;
        }
        if (nextValue != null)
        {
            // A null or empty next value hides the label, so a row with no improvement shows only
            // its current value.
            nextValue.gameObject.SetActive(!string.IsNullOrEmpty(_next));
            nextValue.text = _next;
        }
    }
}
