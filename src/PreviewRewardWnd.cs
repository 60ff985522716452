/*
 * Shows the manager's previewRewardList as a grid of PreviewRewardItem rows, refreshed each time
 * the window opens; the close button hides the window through the UI manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class PreviewRewardWnd :GUIBase
{
    public GameObject closeBtn;

    public UIGrid grid;

    public PreviewRewardItem itemSingle;

    void Awake()
    {
        //界面层级
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        //关闭按钮
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate(GameObject go)
            {
                GameCenter.uIMng.HideGUI(GUIType.PREVIEWREWARD);
            };
        }
    }

    /// <summary>
    /// 界面打开
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();
    }

    /// <summary>
    /// 界面关闭
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    #region 刷新UI

    /// <summary>
    /// 刷新UI
    /// </summary>
    private void Refresh()
    {
        // All pooled rows are hidden first, then reused by index or created from itemSingle; for
        // example, 3 pooled rows and 5 entries reuse 3 and create 2, and a later call with 2
        // entries leaves rows 2 to 4 hidden.
        for (int i = 0, count = rewards.Count; i < count;++i )
        {
            rewards[i].gameObject.SetActive(false);
        }
        List<EquipmentInfo> _infoList = GameCenter.randomChestMng.previewRewardList;

        for (int i = 0,count = _infoList.Count; i < count; ++i)
        {
            if(rewards.Count>i)
            {
                rewards[i].gameObject.SetActive(true);
                rewards[i].SetData(_infoList[i]);
            }
            else
            {
                PreviewRewardItem _temp = itemSingle.CreatNew(grid.transform);
                
                if(_temp!=null)
                {
                    _temp.SetData(_infoList[i]);
                    rewards.Add(_temp);
                }
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// Pool of created rows; it only grows, and rows past the current list are hidden rather than
    /// destroyed.
    /// </summary>
    protected List<PreviewRewardItem> rewards = new List<PreviewRewardItem>();
    #endregion
}
