/*
 * Guide pop-up whose grow button switches to the GROWBOOK window's TREASUERBOOKSUBWND page and
 * whose close button only dismisses it. Awake logs each missing button reference, and both paths
 * clear the settlement manager's NeedStongWnd flag before hiding GROWCANONGUIDE.
 */
using UnityEngine;

public class GrowCanonWnd : GUIBase
{
    public UIButton growBtn;

    public GameObject closeBtn;

    protected void Awake()
    {
        if (growBtn == null)
        {
            Debug.LogError("预制 growBtn 为空");
            
        }
        if (closeBtn == null)
        {
            Debug.LogError("预制 closeBtn 为空");
            
        }

        if (growBtn != null)
        {
            UIEventListener.Get(growBtn.gameObject).onClick = OpenGrowWnd;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = CloseGrowWnd;
        }
    }

    protected void OpenGrowWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.TREASUERBOOKSUBWND, GUIType.NONE);

        CloseThisGrowWnd();
    }

    protected void CloseGrowWnd(GameObject go)
    {
        CloseThisGrowWnd();
    }

    protected void CloseThisGrowWnd()
    {
        GameCenter.settlementMng.NeedStongWnd = false;
        GameCenter.uIMng.HideGUI(GUIType.GROWCANONGUIDE);
    }
}
