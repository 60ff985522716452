/*
 * Exclusive expedition window. Its tab toggles switch between the expedition and challenge
 * sub-windows, and its close button calls TryClose.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroExpeditionWnd : GUIBase
{
	public UIButton closeBtn;
	public List<UIToggle> tagColl = new List<UIToggle>();
	
	void Awake() {
		layer = GUIZLayer.NORMALWINDOW;
		mutualExclusion = true;
		for(int i=0;i<tagColl.Count;++i)
		{
			UIEventListener.Get(tagColl[i].gameObject).onClick = ClickWnd;
		}
		if(closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject _go) =>
			{
				TryClose();
			};
		}
	}

	protected override void HandEvent( bool _bind)
	{
		base.HandEvent(_bind);
		if( _bind )
		{
		}
		else
		{ 	
		}
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}

	/// <summary>
	/// Runs after the click has updated the toggles. The first toggle wins if both read on, and
	/// with neither on nothing switches.
	/// </summary>
	protected void ClickWnd(GameObject go)
	{
		if(tagColl[0].value)
		{
			SwitchToSubWnd(SubGUIType.HEROEXPEDITION);
		}
		else if(tagColl[1].value)
		{
			SwitchToSubWnd(SubGUIType.HEROCHALLENGE);
		}
	}
}
