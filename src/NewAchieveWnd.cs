/*
 * Achievement panel: it requests achievement data on open and rebuilds its rows each time the
 * manager raises GetSingleAchieveDataEvent. The rows show one entry per category from AllInfo,
 * sorted by state, drawn from a pool of NewSingleAchieveItem objects that grows as needed and is
 * hidden before each rebuild. With no categories left, only the AllFinished object is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class NewAchieveWnd : SubWnd
{
    public GameObject SingleItemPrfab;
    public UIGrid AchievePoint;
    public GameObject AllFinished;
    public GameObject UnFinished;

    private List<NewSingleAchieveItem> sinleAchieveCollection = new List<NewSingleAchieveItem>();
    private List<NewAchieveSingleInfo> list = new List<NewAchieveSingleInfo>();

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Subscribed only while bound, so replies that arrive while the panel is unbound do
            // not touch its widgets.
            GameCenter.newachievementMng.GetSingleAchieveDataEvent += RefreshAchieveInfo;
        }
        else
        {
            GameCenter.newachievementMng.GetSingleAchieveDataEvent -= RefreshAchieveInfo;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.newachievementMng.C2S_GetAchieveData();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void RefreshAchieveInfo()
    {
        list.Clear();
        // Every pooled row is hidden first and only the first list.Count rows are shown again, so
        // surplus rows from a longer earlier list stay hidden.
        HidePrfab();

        if (GameCenter.newachievementMng.AllInfo.Count <= 0)
        {
            AllFinished.SetActive(true);
            UnFinished.SetActive(false);
            return;
        }
        else
        {
            AllFinished.SetActive(false);
            UnFinished.SetActive(true);
        }

        foreach (var item in GameCenter.newachievementMng.AllInfo.Values)
        {
            list.Add(item);
        }

        AchieveSort();

        for (int i = 0; i < list.Count; i++)
        {
            int index = i;
            // A row is instantiated only when the pool is shorter than the index; it is parented
            // to the grid with zero position and unit scale, and Reposition lays it out
            // afterwards.
            if (sinleAchieveCollection.Count <= index)
            {
                var tempObj = UnityEngine.Object.Instantiate(SingleItemPrfab) as GameObject;
                tempObj.transform.parent = AchievePoint.transform;
                tempObj.transform.localPosition = UnityEngine.Vector3.zero;
                tempObj.gameObject.transform.localScale = UnityEngine.Vector3.one;
                NewSingleAchieveItem single = tempObj.GetComponent<NewSingleAchieveItem>();
                single.gameObject.SetActive(true);
                single.Refresh(list[index]);
                sinleAchieveCollection.Add(single);
            }
            else
            {
                sinleAchieveCollection[index].gameObject.SetActive(true);
                sinleAchieveCollection[index].Refresh(list[index]);
            }
        }

        if (AchievePoint != null)
        {
            AchievePoint.Reposition();
        }
    }

    private void HidePrfab()
    {
        for (int i = 0; i < sinleAchieveCollection.Count; i++)
        {
            sinleAchieveCollection[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 排序
    /// </summary>
    public void AchieveSort()
    {
        if (list == null || list.Count <= 0)
        {
            return;
        }

        // 按成就状态从大到小选择排序
        for (int i = 0; i < list.Count; i++)
        {
            // Selection sort by descending State value; e.g. Process, FinishGotReward,
            // FinishCanGetReward become FinishGotReward, FinishCanGetReward, Process. Entries with
            // equal states may not keep their input order.
            int tempmaxIndex = i;

            for (int j = i + 1; j < list.Count; j++)
            {
                NewAchieveSingleInfo.State justify1 = list[tempmaxIndex].CurState;
                NewAchieveSingleInfo.State justify2 = list[j].CurState;

                if (justify1 < justify2)
                {
                    tempmaxIndex = j;
                }
            }

            if (i != tempmaxIndex)
            {
                var tempInfo = list[i];
                list[i] = list[tempmaxIndex];
                list[tempmaxIndex] = tempInfo;
            }
        }
    }
}
