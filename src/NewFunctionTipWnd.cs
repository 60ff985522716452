/*
 * Window that shows one function-reward task entry and closes itself once that task is claimed. On
 * open and on every OnFunctionTipUpdate it looks up the StoryRewardType.item entry: any state
 * other than 2 fills task1, and state 2 hides the FUNCTIONREWARD GUI. If the key is missing,
 * nothing changes.
 */
using UnityEngine;
public class NewFunctionTipWnd : GUIBase
{

    public UIButton closeBtn;
    public NewFunctionTaskUI task1;

    protected void Awake()
    {
        // Sets the normal window layer and mutual exclusion before the window is first shown.
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.storyRewardMng.OnFunctionTipUpdate += Refresh;
        }
        else
        {
            GameCenter.storyRewardMng.OnFunctionTipUpdate -= Refresh;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();

    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    protected void Refresh()
    {
        if (GameCenter.storyRewardMng.functionDic.ContainsKey(StoryRewardType.item))
        {
            if (GameCenter.storyRewardMng.functionDic[StoryRewardType.item].state != 2)
            {
                task1.gameObject.SetActive(true);
                task1.SetData(GameCenter.storyRewardMng.functionDic[StoryRewardType.item]);
            }


            else
            {
                // State 2 closes the window through the UI manager rather than just hiding the
                // entry.
                GameCenter.uIMng.HideGUI(GUIType.FUNCTIONREWARD);
            }

        }
    }
}
