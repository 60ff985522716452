using UnityEngine;

/// <summary>
/// 一条属性：属性名、当前值，及提升后的值
/// </summary>
public class PropUpUI : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel curLabel;
    public UILabel nextLabel;

    /// <summary>
    /// _type 为0只显示当前值；否则同时显示提升后的值
    /// </summary>
    public void FillInfo(ProperSinger _info, int _type)
    {
        if (nameLabel != null)
        {
            nameLabel.text = ConfigMng.Instance.GetAttributeTypeName(_info.tag);
        }
        if (curLabel != null)
        {
            curLabel.text = _info.before.ToString();
        }
        if (nextLabel != null)
        {
            nextLabel.gameObject.SetActive(_type != 0);
            nextLabel.text = _info.after.ToString();
        }
    }
}
