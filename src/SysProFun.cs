/*
 * Shows one upcoming system in a list. ShowID loads its config and fills the icon and name. The
 * button opens the shared SysProFunTip with that config, and the tip's tween starts from where the
 * icon sits.
 */
using UnityEngine;

public class SysProFun : MonoBehaviour
{
    public UISprite funIcon;
    public UILabel funName;
    public SysProFunTip tip;
    public GameObject showFunBtn;
    public GameObject pos;
    SysOpenRef refInfo;

    void Awake()
    {
        if(showFunBtn != null)
        {
            UIEventListener.Get(showFunBtn).onClick += ClickShowTip;
        }
    }

    public void ShowID(int ID)
    {
        refInfo = ConfigMng.Instance.GetSysOpenRef(ID);
        if(refInfo != null)
        {
            if(pos != null)
            {
                // pos is moved onto the icon so that ClickShowTip can pass its local position as
                // the tip's tween start.
                pos.transform.position = funIcon.gameObject.transform.position;
            }
            if (funIcon != null)
            {
                funIcon.spriteName = refInfo.icon;
            }
            if(funName != null)
            {
                funName.text = "[b]"+ refInfo.sysName;
            }
            if(tip != null)
            {
            }
        }
    }

    public void ShowID(int ID, bool isOpen)
    {
        // Fills the same fields in the same way as the single-argument overload.
        refInfo = ConfigMng.Instance.GetSysOpenRef(ID);
        if (refInfo != null)
        {
            if (pos != null)
            {
                pos.transform.position = funIcon.gameObject.transform.position;
            }
            if (funIcon != null)
            {
                funIcon.spriteName = refInfo.icon;
            }
            if (funName != null)
            {
                funName.text = "[b]" + refInfo.sysName;
            }
            if (tip != null)
            {
            }
        }
    }

    protected void ClickShowTip(GameObject obj)
    {
        // refInfo is whatever the last ShowID call stored.
        if(tip != null)
        {
            tip.gameObject.SetActive(true);
            tip.SetTipID(refInfo, pos.transform.localPosition);
        }
    }
}
