/*
 * Settings window on the top layer with three equipment pickup toggles (white, green, blue).
 * Opening it copies the stored pickup flags into the toggles, and any tap writes all three back
 * and sends them to the server.
 */
using UnityEngine;

public class FightSettingWnd : GUIBase
{

    public UIButton closeBtn;

      public UIToggle whiteTog;  
   public UIToggle greenTog;  
   public UIToggle blueTog;  

	void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = closeBtnWnd;
        }

        if (whiteTog != null) {  
            UIEventListener.Get (whiteTog.gameObject).onClick = OnTogChange;  
        }  
        if (greenTog != null) {  
            UIEventListener.Get (greenTog.gameObject).onClick = OnTogChange;  
        }  
        if (blueTog != null) {  
            UIEventListener.Get (blueTog.gameObject).onClick = OnTogChange;  
        }  
    }

	void Update () {
	
	}


    protected override void OnOpen()
    {
        base.OnOpen();
        // A checked toggle means the matching IsPick flag is false, so the values are inverted
        // both on load and in OnTogChange.
        whiteTog.value = !GameCenter.systemSettingMng.IsPickWhiteEq;  
        greenTog.value = !GameCenter.systemSettingMng.IsPickGreenEq;  
        blueTog.value = !GameCenter.systemSettingMng.IsPickBlueEq;  
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void closeBtnWnd(GameObject _go)
    {
        GameCenter.uIMng.HideGUI(GUIType.FIGHTSETTING);
    }



    protected void OnTogChange(GameObject go)  
    {  
        GameCenter.systemSettingMng.IsPickWhiteEq = !whiteTog.value;  
        GameCenter.systemSettingMng.IsPickGreenEq = !greenTog.value;  
        GameCenter.systemSettingMng.IsPickBlueEq = !blueTog.value;  
        
        // The server receives the toggle states, not the flags. With only white checked,
        // IsPickWhiteEq becomes false and the call gets (1, 0, 0).
        GameCenter.sceneMng.C2S_PickUpChooseSet(whiteTog.value ? 1 : 0, greenTog.value ? 1 : 0, blueTog.value ? 1 : 0);  
    }  
}
