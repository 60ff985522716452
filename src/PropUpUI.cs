/*
 * Fills one row of labels with an attribute name from config, its current value and an optional
 * upgraded value; the ProperSinger overload turns the numbers into that text and passes it to the
 * string overload.
 */
using UnityEngine;

/// <summary>
/// 一条属性：属性名、当前值，有提升时显示提升后的值
/// </summary>
public class PropUpUI : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel curLabel;
    public UILabel nextLabel;

    /// <summary>
    /// 提升后的值大于0时显示：_type 为0显示该值本身，否则显示比当前值多出的部分（+n）
    /// </summary>
    public void FillInfo(ProperSinger _info, int _type = 0)
    {
        string next = string.Empty;
        if (_info.after > 0)
        {
            // With before 120 and after 150, type 0 shows "150" and any other type shows "+30".
            next = _type == 0 ? _info.after.ToString() : "+" + (_info.after - _info.before);
        }
        FillInfo(_info.tag, _info.before.ToString(), next);
    }

    /// <summary>
    /// 值已是文字时（如百分比）；提升后的值为空时不显示
    /// </summary>
    public void FillInfo(ActorPropertyTag _tag, string _cur, string _next)
    {
        if (nameLabel != null)
        {
            nameLabel.text = ConfigMng.Instance.GetAttributeTypeName(_tag);
        }
        if (curLabel != null)
        {
            curLabel.text = _cur;
        }
        if (nextLabel != null)
        {
            nextLabel.gameObject.SetActive(!string.IsNullOrEmpty(_next));
            nextLabel.text = _next;
        }
    }
}
