/*
 * Top-layer, mutually exclusive window. Its close button hides the fitting room and switches the
 * UI back to the main player equipment window.
 */
using UnityEngine;

public class FittingRoomWnd : GUIBase
{
	#region 构造函数
	public FittingRoomWnd()
	{
	}
	#endregion
	#region SystemFunction
    public GameObject closeBtn;
    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        if (closeBtn != null)
        {
            // The close handler is wired only when a close button is assigned.
            UIEventListener.Get(closeBtn.gameObject).onClick = closeWnd;
        }
        
    }
	private void Start () 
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
    #endregion
    #region Function
    private void closeWnd(GameObject _go)
    {
        GameCenter.uIMng.HideGUI(GUIType.FITTINGROOM);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, GUIType.NONE);
    }
	#endregion
}
