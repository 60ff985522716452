/*
 * Welcome window that closes four seconds after opening, or 0.1 s after its button is pressed.
 * Closing hides it, clears the character-creation flag, starts auto fighting and refreshes the
 * guide's new functions.
 */
using System.Collections;
using UnityEngine;

public class WelcomeWnd : GUIBase
{
    public UIButton GoBtn;

    void Awake()
    {
        if (GoBtn != null)
        {
            UIEventListener.Get(GoBtn.gameObject).onClick = CloseThis;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        StartCoroutine(AutoClose());
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void CloseThis(GameObject go)
    {
        // Invoke finds the method by its name string, so renaming CloseAfterTime breaks this call.
        Invoke("CloseAfterTime", 0.1f);
    }

    IEnumerator AutoClose()
    {
        yield return new WaitForSeconds(4);
        CloseAfterTime();
    }

    void CloseAfterTime()
    {
        GameCenter.uIMng.HideGUI(GUIType.WELCOMEWND);
        GameCenter.loginMng.isOnCreateChar = false;
        GameCenter.curMainPlayer.GoAutoFight();
        GameCenter.newbieGuideMng.UpdateNewFun();
    }
}
