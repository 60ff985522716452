/*
 * Base tab. OpenUI and CloseUI activate or deactivate the object and pair each OnOpen with one
 * OnClose. Events are bound through HandEvent after opening and unbound before closing.
 */
using UnityEngine;

/// <summary>
/// 子界面：界面(GUIBase)中的一个页签，由GUIBase.SwitchToSubWnd按subGUIType打开关闭
/// </summary>
public class SubWnd : MonoBehaviour
{
    /// <summary>
    /// 页签类型（预制上设置；未设置的在切换时按类名认领）
    /// </summary>
    public SubGUIType subGUIType = SubGUIType.NONE;

    protected bool isOpened = false;

    public void OpenUI()
    {
        gameObject.SetActive(true);
        // Reopening a tab that is already open first closes it, so subclasses never get two OnOpen
        // calls in a row.
        if (isOpened)
        {
            HandEvent(false);
            OnClose();
        }
        isOpened = true;
        OnOpen();
        HandEvent(true);
    }

    public void CloseUI()
    {
        if (isOpened)
        {
            isOpened = false;
            HandEvent(false);
            OnClose();
        }
        gameObject.SetActive(false);
    }

    protected virtual void OnOpen()
    {
    }

    protected virtual void OnClose()
    {
    }

    protected virtual void HandEvent(bool _bind)
    {
    }
}
