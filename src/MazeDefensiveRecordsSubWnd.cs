/*
 * Lists the maze game's defensive records in a grid while the panel is enabled. OnEnable
 * subscribes Refresh to the maze manager's info event and calls it once, and OnDisable
 * unsubscribes it. Refresh hides every pooled row, creates new rows only when there are more
 * records than rows, and fills one row per record.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class MazeDefensiveRecordsSubWnd : MonoBehaviour
{
    public UIButton closeBtn;
    public UIScrollView defensiveRecordsScorll;
    public UIGrid defensiveRecordsPoint;
    public SingleRecordItem singlePrefab;

    protected List<SingleRecordItem> recordsColl = new List<SingleRecordItem>();
    protected List<maze_record> recordsList = new List<maze_record>();

    void Awake()
    {
        if (closeBtn != null)
        { UIEventListener.Get(closeBtn.gameObject).onClick = delegate { this.gameObject.SetActive(false); }; }
    }

    void OnEnable()
    {
        GameCenter.mazeGameMng.OnMazeGameInfoEvent += Refresh;
        Refresh();
    }

    void OnDisable() {
        GameCenter.mazeGameMng.OnMazeGameInfoEvent -= Refresh;
    }

    void Refresh()
    {
        if (GameCenter.mazeGameMng.CurMazeGameInfo == null) return;
        recordsList = GameCenter.mazeGameMng.CurMazeGameInfo.CurRecordsList;
        // Rows are reused between refreshes, and hiding them all first keeps any rows beyond the
        // new record count invisible.
        for (int i = 0; i < recordsColl.Count; i++)
        { recordsColl[i].gameObject.SetActive(false); }

        if (defensiveRecordsPoint != null)
        {
            for (int i = 0; i < recordsList.Count; i++)
            {
                // The pool only grows; a shorter list leaves the extra rows hidden rather than
                // destroying them.
                if (recordsColl.Count <= i)
                {
                    SingleRecordItem _item = singlePrefab.CreatNew(defensiveRecordsPoint.transform);
                    recordsColl.Add(_item);
                }

                recordsColl[i].gameObject.SetActive(true);
                recordsColl[i].SetData(recordsList[i]);
            }

            // Lays the grid out again after rows were shown or hidden.
            defensiveRecordsPoint.Reposition();
        }
        // Resets the scroll view towards its start after each refresh.
        if (defensiveRecordsScorll != null) { defensiveRecordsScorll.SetDragAmount(0, 0.01f, false); }
    }
}
