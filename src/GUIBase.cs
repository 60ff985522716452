/*
 * Gives each window an open/close lifecycle and a tab system. OpenUI records the window it was
 * opened from, activates itself and runs OnOpen on every call, but runs HandEvent(true) only on
 * the first open before restoring the tab. CloseUI closes every tab, unbinds events and runs
 * OnClose once per open. Tabs are SubWnd children gathered on first need; SwitchToSubWnd tags,
 * reuses or loads the tab that UIMng names for a type and closes the others. TryClose picks
 * between the next remembered window, returning to the base window, hiding through UIMng and
 * closing directly.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 界面基类：由UIMng按GUIType生成、打开、关闭；子界面(SubWnd)是它的页签
/// </summary>
public class GUIBase : MonoBehaviour
{
    /// <summary>
    /// 互斥界面：全切换(SwitchToUI 不带baseOn)时关闭并销毁
    /// </summary>
    protected bool mutualExclusion = false;
    public bool MutualExclusion
    {
        get { return mutualExclusion; }
    }

    protected GUIZLayer layer = GUIZLayer.BASE;
    public GUIZLayer Layer
    {
        get { return layer; }
        set { layer = value; }
    }

    /// <summary>
    /// 打开时是否停止战斗音效 / 主摄像机（预制上设置）
    /// </summary>
    public bool stopBattleSoundEffect = false;
    public bool stopMainCamera = false;

    /// <summary>
    /// 当前页签
    /// </summary>
    protected SubGUIType curSubGUIType = SubGUIType.NONE;
    /// <summary>
    /// 打开时要切到的页签（UIMng在打开前设置）
    /// </summary>
    protected SubGUIType initSubGUIType = SubGUIType.NONE;
    public SubGUIType InitSubGUIType
    {
        get { return initSubGUIType; }
        set { initSubGUIType = value; }
    }

    /// <summary>
    /// 自身的类型与打开时所基于的类型，关闭时据此返回
    /// </summary>
    protected GUIType belongType = GUIType.NONE;
    protected GUIType baseOnType = GUIType.NONE;

    /// <summary>
    /// 页签，取自界面下的子物体，缺少的按UIMng的子界面表加载
    /// </summary>
    protected List<SubWnd> subWndArray = null;

    protected bool isOpened = false;

    public GUIBase OpenUI(GUIType _baseOn = GUIType.NONE, GUIType _belongType = GUIType.NONE)
    {
        baseOnType = _baseOn;
        // A NONE belong type keeps the earlier value, so reopening without it does not forget
        // which type this window is.
        if (_belongType != GUIType.NONE)
        {
            belongType = _belongType;
        }
        gameObject.SetActive(true);
        // Events are bound only on the first open of a cycle, and isOpened stays true until
        // CloseUI, so repeated OpenUI calls do not bind again.
        if (!isOpened)
        {
            isOpened = true;
            OnOpen();
            HandEvent(true);
        }
        else
        {
            OnOpen();
        }
        InitSubWndState();
        return this;
    }

    public GUIBase CloseUI()
    {
        if (isOpened)
        {
            isOpened = false;
            // Collecting first makes subWndArray non-null even when the window closes before any
            // tab was shown.
            CollectSubWnd();
            for (int i = 0; i < subWndArray.Count; i++)
            {
                subWndArray[i].CloseUI();
            }
            HandEvent(false);
            OnClose();
        }
        gameObject.SetActive(false);
        return this;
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

    /// <summary>
    /// 打开后按请求的页签切换
    /// </summary>
    protected virtual void InitSubWndState()
    {
        // A requested tab overrides the remembered one; otherwise the last tab is reopened. When
        // both are NONE, no switch happens.
        if (initSubGUIType != SubGUIType.NONE)
        {
            curSubGUIType = initSubGUIType;
        }
        if (curSubGUIType != SubGUIType.NONE)
        {
            SwitchToSubWnd(curSubGUIType);
        }
    }

    /// <summary>
    /// 显示该类型的页签，关闭其它页签
    /// </summary>
    protected SubGUIType SwitchToSubWnd(SubGUIType _type)
    {
        CollectSubWnd();
        SubWnd target = null;
        // UIMng maps this class name and the tab type to the tab's class name, which may be null.
        string targetName = GameCenter.uIMng.GetSubWndName(GetType().Name, _type);
        for (int i = 0; i < subWndArray.Count; i++)
        {
            SubWnd sub = subWndArray[i];
            // An untagged child whose class name matches gets this type. If several children end
            // up with the type, the last one in the list becomes the target.
            if (sub.subGUIType == SubGUIType.NONE && sub.GetType().Name == targetName)
            {
                sub.subGUIType = _type;
            }
            if (sub.subGUIType == _type)
            {
                target = sub;
            }
        }
        // When no child matched, the tab prefab is loaded and added to the list, so later switches
        // reuse it.
        if (target == null && targetName != null)
        {
            target = GenSubWnd(targetName);
            if (target != null)
            {
                target.subGUIType = _type;
                subWndArray.Add(target);
            }
        }
        for (int i = 0; i < subWndArray.Count; i++)
        {
            // Untagged children are left alone; only other tagged tabs are closed.
            if (subWndArray[i] != target && subWndArray[i].subGUIType != SubGUIType.NONE)
            {
                subWndArray[i].CloseUI();
            }
        }
        if (target != null)
        {
            target.OpenUI();
        }
        // The type is remembered even when no tab could be found or loaded.
        curSubGUIType = _type;
        return _type;
    }

    /// <summary>
    /// 界面下没有的页签，按名字加载到界面下
    /// </summary>
    protected SubWnd GenSubWnd(string _name)
    {
        Object prefab = exResources.GetResource(ResourceType.SUBGUI, _name);
        if (prefab == null)
        {
            Debug.LogError("找不到名为：" + _name + "的子界面预制");
            return null;
        }
        GameObject go = Instantiate(prefab) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.name = prefab.name;
        // The tab is created inactive; SwitchToSubWnd opens it afterwards.
        go.SetActive(false);
        return go.GetComponent<SubWnd>();
    }

    protected void CollectSubWnd()
    {
        if (subWndArray == null)
        {
            // Inactive children are included. The list is built only once, and tabs loaded later
            // are appended by SwitchToSubWnd.
            subWndArray = new List<SubWnd>(GetComponentsInChildren<SubWnd>(true));
        }
    }

    /// <summary>
    /// 关闭按钮：有记下的下一个界面就去那里；基于别的界面打开的回到那个界面；否则关闭自己
    /// </summary>
    public void TryClose(GameObject go = null)
    {
        if (InventoryUtility.OpenNextWnd())
        {
            return;
        }
        // A window opened on top of its own type counts as not based on another, so it is hidden
        // instead of going back.
        if (baseOnType != GUIType.NONE && baseOnType != belongType)
        {
            GameCenter.uIMng.BackToUI(baseOnType, belongType);
        }
        else if (belongType != GUIType.NONE)
        {
            GameCenter.uIMng.HideGUI(belongType);
        }
        else
        {
            // Without a known type UIMng cannot hide the window, so it closes itself.
            CloseUI();
        }
    }
}
