/*
 * Shows one attribute as a bold name, looked up in config by its tag, next to its integer value;
 * an unassigned label is skipped.
 */
using UnityEngine;

public class MountChangePropItem : MonoBehaviour
{
    public UILabel typeName;
    public UILabel typeValue;

    public void SetData(ActorPropertyTag _tag, int _value)
    {
        if (typeName != null)
        {
            typeName.text = "[b]"+ConfigMng.Instance.GetAttributeTypeName(_tag);
        }
        if (typeValue != null)
        {
            typeValue.text = "[b]"+_value.ToString();
        }
    }
}
