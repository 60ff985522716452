/*
 * Shows an artifact guide window: clicking its button hides jihuoGO, shows jihuoyihouGO, then
 * hides this window through the UI manager after delayCloseTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ArtifactGuidShowWnd : GUIBase
{
	public GameObject jihuoGO;
	public GameObject jihuoyihouGO;
	public GameObject jihuoBtnGO;
	
	/// <summary>
	/// Seconds between the click and the hide; zero hides on the coroutine's next step.
	/// </summary>
	public float delayCloseTime;
	
	
	private void Awake()
	{
		UIEventListener.Get(jihuoBtnGO).onClick = ClickJiHuoBtn;
		jihuoGO.SetActive(true);
		jihuoyihouGO.SetActive(false);
	}
	
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}

	protected override void OnOpen ()
	{
		base.OnOpen ();
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
	}
	
	
	
	
	protected void ClickJiHuoBtn(GameObject go)
	{
		jihuoGO.SetActive(false);
		jihuoyihouGO.SetActive(true);
		StartCoroutine(DelayClose());
	}
	
	IEnumerator DelayClose()
	{
		yield return new WaitForSeconds(delayCloseTime);
		GameCenter.uIMng.HideGUI(GUIType.ARTIFACTGUIDSHOW);
	}
	
}
