/*
 * A window whose only wired control is a close button calling TryClose; Awake turns
 * mutualExclusion off.
 */
using UnityEngine;


public class StrengthAfterDieWnd : GUIBase
{
    public UIButton closeBtn;

	void Awake()
    {
        mutualExclusion = false;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        
    }
}
