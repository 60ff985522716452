/*
 * Lists pass rewards as LevRewardItem rows. The source is either the activity list or the
 * achievement list of GameCenter.rechargeRewardMng, chosen by the inspector flag. The list is
 * sorted by state before the rows are filled, and rows are pooled and reused. The window
 * subscribes to OnPassRewardInfoUpdate in OnOpen and unsubscribes in OnClose, so updates redraw it
 * only while it is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class PassRewardWnd : SubWnd
{
    [Header("是运营活动中的闯关奖励界面就打钩")]
    public bool isActivityPassRewardWnd;
    public LevRewardItem singleItem;
    public UIGrid parent;

    List<LevRewardItem> items = new List<LevRewardItem>();
    /// <summary>
    /// Holds whichever list Refresh last selected.
    /// </summary>
    List<PassRewardInfo> passRewardList = new List<PassRewardInfo>();

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.rechargeRewardMng.OnPassRewardInfoUpdate += Refresh;
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.rechargeRewardMng.OnPassRewardInfoUpdate -= Refresh;
    }

    protected void Refresh()
    {
        if (isActivityPassRewardWnd)
        {
            passRewardList = GameCenter.rechargeRewardMng.passActivityList;
        }
        else
        {
            passRewardList = GameCenter.rechargeRewardMng.passAchievementList;
        }
        SortPassRewardList();
        // Hides all pooled rows so that leftovers from a longer earlier list stay hidden.
        for (int i = 0, count = items.Count; i < count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < passRewardList.Count; i++)
        {
            if (items.Count <= i)
            {
                LevRewardItem go = singleItem.CreateOne(parent.transform);
                if (go != null)
                {
                    items.Add(go);
                }
            }

            // Each row receives the same flag that chose the source list.
            items[i].SetData(passRewardList[i], isActivityPassRewardWnd);
            items[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 按state把passRewardList排序
    /// 冒泡且从小到大
    /// </summary>
    protected void SortPassRewardList()
    {
        PassRewardInfo tempPassRewardInfo = null;

        // Adjacent pairs are swapped only when the left state is larger, so entries with equal
        // states keep their order. For example, states [2,0,1] become [0,1,2]. With 0 or 1
        // entries, count is -1 or 0 and the loop does not run.
        for (int i = 0, count = passRewardList.Count - 1; i < count; i++)
        {
            for (int j = 0; j < count - i; j++)
            {
                if (passRewardList[j].state > passRewardList[j + 1].state)
                {
                    tempPassRewardInfo = passRewardList[j];
                    passRewardList[j] = passRewardList[j + 1];
                    passRewardList[j + 1] = tempPassRewardInfo;
                }
            }
        }
    }
}
