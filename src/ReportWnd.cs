/*
 * Shows the arena battle records. Opening the window asks the server for them, and Setdata fills
 * the list when OnGetRecordEvent fires. Row objects are kept and reused by index across refreshes.
 */
using System.Collections.Generic;
using UnityEngine;


public class ReportWnd : SubWnd 
{
	public UIButton closeBtn;
    public UIGrid rewardPoint;
    public UIScrollView rewardscroll;
    public ReportItem singlePrefab;

    protected List<ReportItem> prefabList = new List<ReportItem>();
    protected List<st.net.NetBase.arena_record> list = new List<st.net.NetBase.arena_record>();

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = SetActive;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Nothing is drawn here; rows appear only after the record event arrives while the window
        // is bound.
        GameCenter.arenaMng.C2S_AskRecord();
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
            GameCenter.arenaMng.OnGetRecordEvent += Setdata;
        }
        else
        {
            GameCenter.arenaMng.OnGetRecordEvent -= Setdata;
        }
    }

    void SetActive(GameObject go)
    {
        CloseUI();
    }

    void Setdata()
    {
        if (rewardPoint != null)
        {
            // Hides all existing rows first, so rows beyond the new record count stay hidden.
            for (int i = 0; i < prefabList.Count; i++)
            {
                prefabList[i].gameObject.SetActive(false);
            }
            // Takes the manager's list itself rather than a copy.
            list = GameCenter.arenaMng.Record;
            for (int i = 0; i < list.Count; i++)
            {
                if (prefabList.Count <= i)
                {
                    ReportItem newItem = CreateNew(rewardPoint.transform);
                    prefabList.Add(newItem);
                }
                prefabList[i].gameObject.SetActive(true);
                prefabList[i].SetData(list[i]);
            }
            rewardPoint.Reposition();
        }

        if (rewardscroll != null)
        {
            // Resets the scroll position after the rows are rebuilt.
            rewardscroll.SetDragAmount(0f, 0.01f, false);
        }
    }

    private ReportItem CreateNew(Transform _parent)
    {
        ReportItem newItem = Instantiate(singlePrefab) as ReportItem;
        newItem.transform.parent = _parent;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        return newItem;
    }
}
