/*
 * Loading wait window. Its repair button sends request code 28 to the SDK manager, and opening the
 * window calls RefreshReplacePic.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class WaitLoadingWnd : GUIBase
{
    public GameObject RepairBtn;
    private Texture2D texture2D;
    public UITexture replacePic;
    /// <summary>
    /// __Internal binds to a native function linked into the app itself rather than to a separate
    /// library.
    /// </summary>
    [DllImport("__Internal")]
    private static extern string lynsdkGetImage(string nameTag, string ScenceTag);

    void Awake()
    {
        if(RepairBtn != null)
        {
            UIEventListener.Get(RepairBtn).onClick = OnClickRepairRes;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshReplacePic();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void RefreshReplacePic()
    {
    }

    protected void OnClickRepairRes(GameObject obj)
    {
        LynSdkManager.Instance.U3dToSdk(28, "null");
        Debug.Log("OnClickRepairRes");
    }
}
