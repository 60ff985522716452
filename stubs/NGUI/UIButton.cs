// Stand-in for NGUI: UIButton. A button takes touches while it is enabled: turning it off disables its
// collider (or, with none, the button itself), and UICamera sends it no click. Its normal sprite is the
// sprite shown on its object. A click runs onClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    [SerializeField] string mNormalSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
        }
    }

    public string normalSprite
    {
        get
        {
            if (string.IsNullOrEmpty(mNormalSprite))
            {
                UISprite sprite = GetComponent<UISprite>();
                if (sprite != null)
                {
                    return sprite.spriteName;
                }
            }
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = value;
            }
        }
    }

    void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick, this);
        }
    }
}
