/*
 * Function-settings sub-window that shows sound, state text, screen shake, blood bar, equipment
 * pickup, camera mode and render quality settings as toggles, and saves each one when it is
 * tapped. Awake wires the tap handlers and sets the starting quality toggles. OnOpen refreshes the
 * other toggles from systemSettingMng and cameraMng each time the window opens. The quit,
 * switch-user and character-select buttons go through platform checks and a dartMng gate before
 * leaving the session.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewFunctionSettingWnd : SubWnd 
{
    public UIToggle[] soundOpen = new UIToggle[2];
    public UIToggle stateTexterOpen;
    public UIToggle screenShake;
    public UIToggle bloodShow;

      public UIToggle whiteTog;  
    public UIToggle greenTog;  
    public UIToggle blueTog; 

    public UIToggle[] renderQuality = new UIToggle[3];
    public GameObject quitGame;
    public GameObject cancelLogin;
    public GameObject toSelectChar;

	public UIToggle Tilted45degrees;
	public UIToggle freeCamera;
	public UIToggle followCamera;

    public UIButton outTruck;

    void Awake()
    {
        // Index 0 of soundOpen is sound effects and index 1 is music, in both OnOpen and
        // OnClickSoundOpen, and both toggles share one handler.
        for (int i = 0; i < soundOpen.Length; i++)
        {
            UIEventListener.Get(soundOpen[i].gameObject).onClick = OnClickSoundOpen;
        }

        if (outTruck != null)
        {
            // Tapping outTruck only sends C2S_LoginInGame; nothing in this window changes.
            UIEventListener.Get(outTruck.gameObject).onClick = delegate(GameObject go) {
                GameCenter.mainPlayerMng.C2S_LoginInGame();
            };
        }

        if (stateTexterOpen != null)
        {
            UIEventListener.Get(stateTexterOpen.gameObject).onClick = OnClickStateTexterOpen;
        }

        if (screenShake != null)
        {
            UIEventListener.Get(screenShake.gameObject).onClick = OnClickScreenShake;
        }

		if (bloodShow != null)
		{
			UIEventListener.Get(bloodShow.gameObject).onClick = OnClickBloodShow;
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
		// All three camera toggles share OnCameraChange, which picks the mode from whichever
		// toggle is on.
		if (Tilted45degrees != null)
		{
			UIEventListener.Get (Tilted45degrees.gameObject).onClick = OnCameraChange;  
		}
		if (freeCamera != null)
		{
			UIEventListener.Get (freeCamera.gameObject).onClick = OnCameraChange;  
		}
		if (followCamera != null)
		{
			UIEventListener.Get (followCamera.gameObject).onClick = OnCameraChange;  
		}
        if (quitGame != null)
        {
            UIEventListener.Get(quitGame).onClick = OnClickQuitGame;
        }

        if (cancelLogin != null)
        {
            UIEventListener.Get(cancelLogin).onClick = OnClickCancelLogin;
        }

        if (toSelectChar != null)
        {
            UIEventListener.Get(toSelectChar).onClick = OnClickSelectChar;
        }

        // Quality handlers are added with += rather than replaced. Toggle i starts on when the
        // stored quality cast to int equals i + 1, so quality 2 turns on index 1 and leaves 0 and
        // 2 off. This starting state is set only here in Awake, not in OnOpen.
        for (int i = 0; i < renderQuality.Length; i++)
        {
            UIEventListener.Get(renderQuality[i].gameObject).onClick += OnClickRenderQuality;
            renderQuality[i].value = (int)GameCenter.systemSettingMng.CurRendererQuality == i + 1;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        if (soundOpen.Length > 0)
        {
            if (soundOpen[0] != null)
            {
                soundOpen[0].value = GameCenter.systemSettingMng.OpenSoundEffect;
            }

            if (soundOpen[1] != null)
            {
                soundOpen[1].value = GameCenter.systemSettingMng.OpenMusic;
            }
        }

        if (stateTexterOpen != null)
        {
            stateTexterOpen.value = SystemSettingMng.ShowStateTexts;
        }

        if (screenShake != null)
        {
            screenShake.value = GameCenter.systemSettingMng.OpenVibrate;
        }

		if (bloodShow != null)
		{
			bloodShow.value = GameCenter.systemSettingMng.ShowBloodSlider;
		}  
        // Pickup toggles are inverted against the stored flags: a checked toggle means the IsPick
        // flag is false.
        if (whiteTog != null) {  
            whiteTog.value = !GameCenter.systemSettingMng.IsPickWhiteEq;  
        }  
        if (greenTog != null) {  
            greenTog.value = !GameCenter.systemSettingMng.IsPickGreenEq;  
        }  
        if (blueTog != null) {  
            blueTog.value = !GameCenter.systemSettingMng.IsPickBlueEq;  
        } 
		if (Tilted45degrees != null)
		{
			// Each camera toggle is on only when the current camera type matches its mode: TOP,
			// NORMAL or BEHIND.
			Tilted45degrees.value = GameCenter.cameraMng.GetCurCameraType() == CameraSwitchType.TOP;  
		} 


		if (freeCamera != null)
		{
			freeCamera.value =GameCenter.cameraMng.GetCurCameraType() == CameraSwitchType.NORMAL;  
		} 
		if (followCamera != null)
		{
			followCamera.value = GameCenter.cameraMng.GetCurCameraType() == CameraSwitchType.BEHIND;  
		} 

    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    protected void OnClickStateTexterOpen(GameObject _obj)
    {
        if (stateTexterOpen != null)
        {
            SystemSettingMng.ShowStateTexts = stateTexterOpen.value;
        }
    }

    protected void OnClickScreenShake(GameObject _obj)
    {
        if (screenShake != null)
        {
            GameCenter.systemSettingMng.OpenVibrate = screenShake.value;
        }
    }

	protected void OnClickBloodShow(GameObject _obj)
	{
		if (bloodShow != null)
		{
			GameCenter.systemSettingMng.ShowBloodSlider = bloodShow.value;
		}
	}


    /// <summary>
    /// Any sound toggle tap saves both values, so tapping music also rewrites the sound-effect
    /// setting with its unchanged value.
    /// </summary>
    protected void OnClickSoundOpen(GameObject _obj)
    {
        if (soundOpen.Length > 0)
        {
            if (soundOpen[0] != null)
            {
                GameCenter.systemSettingMng.OpenSoundEffect = soundOpen[0].value;
            }

            if (soundOpen[1] != null)
            {
                GameCenter.systemSettingMng.OpenMusic = soundOpen[1].value;
            }
        }
    }

    /// <summary>
    /// Platform builds exit straight away. Otherwise tooltips are closed and the QUITWND window is
    /// generated instead.
    /// </summary>
    protected void OnClickQuitGame(GameObject obj)
    {
        if (GameCenter.instance.isPlatform)
        {
            GameCenter.instance.GameExit();
        }
        else
        {
            ToolTipMng.CloseAllTooltip();
            GameCenter.uIMng.GenGUI(GUIType.QUITWND);
        }
    }

    protected void OnClickCancelLogin(GameObject obj)
    {
        if (GameCenter.instance.isPlatform)
        {
            GameCenter.instance.OnSwitchUserResult(null);
        }
        else
        {
            // JugeActionIsLegal receives the switch as a callback. When it returns true the switch
            // is left to that callback; when it returns false the switch runs here at once.
            bool isCenterShow = GameCenter.dartMng.JugeActionIsLegal(delegate()
                {
                    GameCenter.instance.OnSwitchUserResult(null);
                });

            if (!isCenterShow)
            {
                GameCenter.instance.OnSwitchUserResult(null);
            }
        }

        // FirstOpen is set in every branch, right after the switch is started or deferred.
        GameCenter.newbieGuideMng.FirstOpen = true;
    }

    protected void OnClickSelectChar(GameObject obj)
    {
        // Client message 174 is shown with a confirm callback and an empty cancel callback. Only
        // confirm sets FirstOpen and goes to the password step, using the same dartMng gate as
        // OnClickCancelLogin.
        GameCenter.messageMng.AddClientMsg(174, delegate(object[] p) { GameCenter.newbieGuideMng.FirstOpen = true;
            bool isCenterShow = GameCenter.dartMng.JugeActionIsLegal(delegate()
            {
                GameCenter.instance.GoPassWord();
            });

            if (!isCenterShow)
            {
                GameCenter.instance.GoPassWord();
            } }, 
            delegate(object[] p) { });
    }

    protected void OnTogChange(GameObject go)  
    {  
        GameCenter.systemSettingMng.IsPickWhiteEq = !whiteTog.value;  
        GameCenter.systemSettingMng.IsPickGreenEq = !greenTog.value;  
        GameCenter.systemSettingMng.IsPickBlueEq = !blueTog.value;  
        
        GameCenter.sceneMng.C2S_PickUpChooseSet(whiteTog.value ? 1 : 0, greenTog.value ? 1 : 0, blueTog.value ? 1 : 0);  
    }

	protected void OnCameraChange(GameObject go)
	{		
		// The first toggle found on, in the order TOP, NORMAL, BEHIND, decides the mode. If none
		// is on, the camera is left as it is.
		if (Tilted45degrees.value)
		{
			GameCenter.cameraMng.CameraSwitch(CameraSwitchType.TOP);
		}
		else if (freeCamera.value)
		{
			GameCenter.cameraMng.CameraSwitch(CameraSwitchType.NORMAL);
		}
		else if (followCamera.value)
		{
			GameCenter.cameraMng.CameraSwitch(CameraSwitchType.BEHIND);
		}
	}

    protected void OnClickRenderQuality(GameObject _obj)
    {
        if (renderQuality.Length > 0)
        {
            // Every toggle that is on sets the quality to its index + 1, so if several are on, the
            // last one wins. For example, index 2 on gives quality 3.
            for (int i = 0; i < renderQuality.Length; i++)
            {
                if (renderQuality[i] != null && renderQuality[i].value)
                {
                    GameCenter.systemSettingMng.CurRendererQuality = (SystemSettingMng.RendererQuality)(i + 1);
                }
            }
        }

        StartCoroutine(ResetAnchor());
    }

    protected IEnumerator ResetAnchor()
    {
        yield return new WaitForFixedUpdate();

        for (int i = 0; i < UIRoot.list.Count; i++)
        {
            // Update all anchors
            UIAnchor[] anchors = UIRoot.list[i].GetComponentsInChildren<UIAnchor>(true);

            // GetComponentsInChildren with true includes inactive objects, so anchors under hidden
            // panels in every UIRoot get runOnlyOnce set too.
            for (int j = 0; j < anchors.Length; j++)
            {
                anchors[j].runOnlyOnce = true;
            }
        }
    }
}
