/*
 * Shows the exchange activity page: its description, its date range and one ExchangeActivityItem
 * per entry, ordered by task_id. OnOpen subscribes Refresh to the manager's update event and
 * OnClose unsubscribes it, so the list is rebuilt whenever the manager reports new exchange data
 * while the page is open.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExchangeActivityWnd : SubWnd
{
    public UILabel activityTime;
    public UILabel des;
    public UIGrid itemsGrid;
    public ExchangeActivityItem singleItem;
    protected pt_gm_act_literature_collection_f055 curExchangeInfo;
    /// <summary>
    /// Pool of entry views cloned from singleItem; views are reused by index and surplus ones are
    /// hidden rather than destroyed.
    /// </summary>
    protected List<ExchangeActivityItem> items = new List<ExchangeActivityItem>();
    protected List<st.net.NetBase.act_literature_collection_des> exchangeList = new List<st.net.NetBase.act_literature_collection_des>();

    #region virtual
    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.storyRewardMng.OnExchangeRewardUpdate += Refresh;
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.storyRewardMng.OnExchangeRewardUpdate -= Refresh;
    }
    #endregion

    protected void Refresh()
    {
        curExchangeInfo = GameCenter.storyRewardMng.curExchangeInfo;
        // With no info or a zero startTime nothing is updated, so the page keeps whatever it last
        // showed.
        if (curExchangeInfo != null && curExchangeInfo.startTime != 0)
        {
            exchangeList = curExchangeInfo.datas;
            // The sort reorders the list object obtained from datas, not a copy made here.
            SortExchangeList();
            if (des != null)
            {
                des.text = curExchangeInfo.desc; //描述
            }

            if (activityTime != null)
            {
                // Both timestamps are cast to int before formatting.
                activityTime.text = TimeStamp.TimeToDayString((int)curExchangeInfo.startTime) + " ~ " + TimeStamp.TimeToDayString((int)curExchangeInfo.endTime); //活动开始到结束时间
            }

            for (int i = 0,imax = items.Count; i < imax; i++)
            {
                items[i].gameObject.SetActive(false);
            }
            for (int i = 0, imax = exchangeList.Count; i < imax; i++)
            {
                if (items.Count <= i)
                {
                    var wnd = singleItem.CreatNew(itemsGrid.transform);
                    items.Add(wnd);
                }
                items[i].FillData(exchangeList[i]);
                items[i].gameObject.SetActive(true);
            }
            if(itemsGrid != null)
            {
                itemsGrid.Reposition();
            }
        }

    }

    /// <summary>
    /// 任务顺序排序
    /// </summary>
    protected void SortExchangeList()
    {
        st.net.NetBase.act_literature_collection_des tempcell = null;
        for (int i = 0, imax = exchangeList.Count - 1; i < imax; i++)
        {
            for (int j = 0; j < imax - i; j++)
            {
                if (exchangeList[j].task_id > exchangeList[j + 1].task_id)
                {
                    tempcell = exchangeList[j];
                    exchangeList[j] = exchangeList[j + 1];
                    exchangeList[j + 1] = tempcell;
                }
            }
        }
    }
}
