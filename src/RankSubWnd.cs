/*
 * Pages a sorted ranking list eight rows at a time. When rankingMng raises OnRankListUpdate,
 * SetPage loads the list for the current RanklistID, sorts it and jumps to page 1. ShowRankingList
 * then copies that page's slice into curList, and Refresh draws it. Row objects live in uiItems,
 * keyed by their slot on the page. They are created once and reused: every redraw hides all of
 * them and re-enables only as many as the page needs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 翻页类系统排行榜子窗口（排位赛，战力）
/// </summary>
public class RankSubWnd : SubWnd
{
    public UIScrollView view;
    public UIGrid clanGrid;
    /// <summary>
    /// 上一页按钮
    /// </summary>
    public GameObject formerPage;
    /// <summary>
    /// 下一页按钮
    /// </summary>
    public GameObject nextPage;

    protected Color myColor = Color.white;

    /// <summary>
    /// 单个排行榜预制
    /// </summary>
    protected Dictionary<int, RankingSingle> uiItems = new Dictionary<int, RankingSingle>();
    /// <summary>
    /// 当前总页数
    /// </summary>
    protected int maxPage = 15;
    /// <summary>
    /// 当前翻页位置
    /// </summary>
    protected int curPage = 1;
    /// <summary>
    /// 当前页内显示数据
    /// </summary>
    protected List<RankingInfo> curList = new List<RankingInfo>();
    /// <summary>
    /// 所有数据
    /// </summary>
    protected List<RankingInfo> myInfoList = new List<RankingInfo>();

    /// <summary>
    /// 当前页索引
    /// </summary>
    protected int CurPage
    {
        get
        {
            return curPage;
        }
        set
        {
            // The stored value is not clamped. The page stays in range only because the previous
            // and next buttons are hidden at the bounds. For example, 17 entries give 17 / 8 + 1 =
            // 3 pages, so next hides on page 3 and previous hides on page 1.
            curPage = value;
            int page = 0;
            int count = myInfoList.Count;
            if (count % 8 == 0)
            {
                page = count / 8;
            }
            else
            {
                page = count / 8 + 1;
            }
            if (value <= 1)
            {
                if (formerPage != null)
                {
                    formerPage.gameObject.SetActive(false);
                }
            }
            else
            {
                if (formerPage != null)
                {
                    formerPage.gameObject.SetActive(true);
                }
            }
            if(value >= page)
            {
                if (nextPage != null)
                    nextPage.gameObject.SetActive(false);
            }
            else
            {
                if (nextPage != null)
                    nextPage.gameObject.SetActive(true);
            }
        }
    }

    private void Awake()
    {
        #region 开始获取排行数据
        if (formerPage != null)
        {
            UIEventListener.Get(formerPage.gameObject).onClick = OnclickFormerFlip;
        }
        if (nextPage != null)
        {
            UIEventListener.Get(nextPage.gameObject).onClick = OnclickNextFlip;
        }
        // After a 1.5 second delay it draws whatever curList holds at that moment.
        StartCoroutine(startRefresh());
        #endregion
    }

    private IEnumerator startRefresh()
    {
        yield return new WaitForSeconds(1.5f);
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Bound while the window's events are active, so each list update resets paging to
            // page 1.
            GameCenter.rankingMng.OnRankListUpdate += SetPage;
        }
        else
        {
            GameCenter.rankingMng.OnRankListUpdate -= SetPage;
        }
    }

    private void OnclickFormerFlip(GameObject _obj)
    {
        CurPage--;
        ShowRankingList();
    }
    private void OnclickNextFlip(GameObject _obj)
    {
        CurPage++;
        ShowRankingList();
    }

    private void SetPage()
    {
        if (GameCenter.rankingMng.rankDic.ContainsKey(GameCenter.rankingMng.RanklistID))
        {
            // When the dictionary has no entry for the current ID, the previous list is kept.
            myInfoList = GameCenter.rankingMng.rankDic[GameCenter.rankingMng.RanklistID];
        }
        HideAllDate();

        // With no data, every row stays hidden and the paging buttons are left as they were.
        if (myInfoList == null || myInfoList.Count == 0)
            return;

        myInfoList.Sort(RankComparer.Instance);

        CurPage = 1;
        ShowRankingList();
    }

    private void ShowRankingList()
    {
        curList.Clear();
        // Takes indices from (CurPage - 1) * 8 up to, but not including, CurPage * 8; for example,
        // page 2 takes indices 8 to 15.
        for (int i = 0; i < myInfoList.Count; i++)
        {
            if (i < (CurPage - 1) * 8)
                continue;
            if (i >= CurPage * 8)
                break;
            curList.Add(myInfoList[i]);
        }
        Refresh();
    }
    /// <summary>
    /// 刷新当前页面
    /// </summary>
    protected virtual void Refresh()
    {
        // Hiding first matters: a short last page would otherwise still show rows left over from a
        // fuller page.
        HideAllDate();
        curList.Sort(RankComparer.Instance);

        for (int i = 0; i < curList.Count; i++)
        {
            // Slots are created on first use only, and later pages rebind the same objects through
            // SetData.
            if (!uiItems.ContainsKey(i))
            {
                RankingSingle item = CreateRankingSingle(curList[i], i, clanGrid.transform);
                uiItems.Add(i, item);
            }
            uiItems[i].SetData(curList[i]);
            uiItems[i].gameObject.SetActive(true);
        }
        if (clanGrid != null)
        {
            clanGrid.Reposition();
        }
        if (view != null)
        {
            view.ResetPosition();
        }
    }


    /// <summary>
    /// A virtual hook so subclasses can supply their own row construction.
    /// </summary>
    protected virtual RankingSingle CreateRankingSingle(RankingInfo _info, int _index, Transform _parent)
    {
        return RankingSingle.CreateNewUnion(_info, _index, _parent);
    }
    /// <summary>
    /// 将当前界面上的排行数据全部隐藏
    /// </summary>
    private void HideAllDate()
    {
        foreach (RankingSingle item in uiItems.Values)
        {
            item.gameObject.SetActive(false);
        }
    }
}
