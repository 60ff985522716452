/*
 * Fills two labels from a companion property: the attribute name of its tag, looked up in
 * ConfigMng, and its growth value.
 */
using UnityEngine;

/// <summary>
/// 坐骑幻化的一条属性：属性名与数值
/// </summary>
public class MountPropUI : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel valueLab;

    public void FillInfo(EntourageProp _prop)
    {
        if (nameLab != null)
        {
            nameLab.text = ConfigMng.Instance.GetAttributeTypeName(_prop.tag);
        }
        if (valueLab != null)
        {
            valueLab.text = _prop.growsValue.ToString();
        }
    }
}
