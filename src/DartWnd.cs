/*
 * Dart window shell that is mutually exclusive and sits on the top-window layer; its lifecycle
 * hooks only call GUIBase or do nothing.
 */
using UnityEngine;

public class DartWnd : GUIBase
{
	private void Awake()
	{
		this.mutualExclusion = true;
		this.layer = GUIZLayer.TOPWINDOW;
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void Refresh()
	{
	}

	protected override void OnOpen()
	{
		base.OnOpen();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
	}
}
