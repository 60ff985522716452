/*
 * Reward sub-window that lists the TimeLimitBoss config table as pooled SingleLimitRewardItem
 * rows. The table is static config, so the list is rebuilt only when the window opens and no
 * events are bound.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankRewardSubWnd : SubWnd
{
    public UIScrollView rankScroll;
    public UIGrid rankPoint;
    public SingleLimitRewardItem singleRankItem;
    protected List<SingleLimitRewardItem> RankinfoList = new List<SingleLimitRewardItem>();


    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshRankRewardListInfo();

    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    void RefreshRankRewardListInfo()
    {
        // Without a grid the whole refresh is skipped, and the rows keep their earlier state.
        if (null != rankPoint)
        {
            List<TimeLimitBossRef> tmplist = ConfigMng.Instance.GetTimeLimitBossRefTable();

            for (int i = 0; i < RankinfoList.Count; i++)
            {
                RankinfoList[i].gameObject.SetActive(false);
            }
            // The template stays hidden; only clones made under rankPoint are shown.
            singleRankItem.gameObject.SetActive(false);

            for (int i = 0, imax = tmplist.Count; i < imax; i++)
            {
                // The pool grows only past its largest earlier size, and rows are reused on later
                // opens.
                if (RankinfoList.Count <= i)
                {
                    SingleLimitRewardItem tmpInfo = singleRankItem.CreateNewRankInfoItem(rankPoint.transform);
                    RankinfoList.Add(tmpInfo);
                }
                RankinfoList[i].SetData(tmplist[i]);
                RankinfoList[i].gameObject.SetActive(true);
            }

            if (null != rankPoint)
            {
                rankPoint.Reposition();
            }

            if (null != rankScroll)
            {
                rankScroll.SetDragAmount(0.01f, 0.01f, false);
            }
        }

    }
}
