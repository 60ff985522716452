/*
 * Rank sub-window that lists the LIMITBOSS ranking from rankingMng.rankDic as pooled
 * SingleBossRankItem rows cloned from a hidden template. Its list is rebuilt whenever the ranking
 * manager reports an update.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankInfoSubWnd : SubWnd
{
    public UIScrollView rankScroll;
    public UIGrid rankPoint;
    public SingleBossRankItem singleRankItem;
    protected List<SingleBossRankItem> RankinfoList = new List<SingleBossRankItem>();


    void Awake()
    {

    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // The list is filled at once from cached data, and again when the request's reply arrives
        // (bound in HandEvent).
        GameCenter.bossTimeLimitMng.C2S_RequestLimitBossRankInfo((ulong)RankingDataType.LIMITBOSS);
        RefreshRankListInfo();

    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rankingMng.OnRankListUpdate += RefreshRankListInfo;
        }
        else
        {
            GameCenter.rankingMng.OnRankListUpdate -= RefreshRankListInfo;
        }
    }

    void RefreshRankListInfo()
    {
        List<RankingInfo> tmplist = new List<RankingInfo>();
        // When no LIMITBOSS entry exists, the list stays empty and every row ends up hidden.
        if(GameCenter.rankingMng.rankDic.ContainsKey((int)RankingDataType.LIMITBOSS))
        {
            tmplist = GameCenter.rankingMng.rankDic[(int)RankingDataType.LIMITBOSS];
        }
        for (int i = 0; i < RankinfoList.Count; i++)
        {
            RankinfoList[i].gameObject.SetActive(false);
        }
        // The template itself is never shown; only its clones are.
        singleRankItem.gameObject.SetActive(false);

        for (int i = 0, imax = tmplist.Count; i < imax; i++)
        {
            // The pool grows only past its largest earlier size, and row i always shows entry i.
            if (RankinfoList.Count <= i)
            {
                SingleBossRankItem tmpInfo = singleRankItem.CreateNewRankInfoItem(rankPoint.transform);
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
            // Moves the scroll view back near its start after each rebuild.
            rankScroll.SetDragAmount(0.01f, 0.01f, false);
        }
    }

}
