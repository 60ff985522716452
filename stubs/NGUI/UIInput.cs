// Stand-in for NGUI: UIInput, a text field. Its value is shown by its label; onChange runs when the value
// changes and onSubmit when the text is submitted.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue = string.Empty;

    void Awake()
    {
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>();
        }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? string.Empty;
            if (mValue == value)
            {
                return;
            }
            mValue = value;
            if (label != null)
            {
                label.text = mValue;
            }
            EventDelegate.Execute(onChange, this);
        }
    }
}
