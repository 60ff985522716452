/*
 * Runs the task window: it collects the player's tasks from the task manager, sorts them, shows
 * them in a grid of TaskItemUI rows, and shows the selected task's details, with buttons to act on
 * the task or give it up. Refresh rebuilds the list on open and on every OnTaskListUpdate, and
 * RefreshTaskList fills the rows that already exist. Update then adds missing rows five at a time
 * every third frame and refills the list once the grid has caught up. The selection is shared with
 * the task manager through SetWndCurTargetTaskInfo, so it carries over when the list is rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskMainWnd : GUIBase
{
    #region property

    public GameObject actionTaskBtn;
    public GameObject giveUpTaskBtn;

    public UILabel rewardTitleLab;
	public UILabel taskTitleLab;
    public UILabel taskDesLab;
    public UILabel taskGoalLab;

    public UILabel dailyRefreshTimesLabel;

    public UILabel freeRefreshTimeLabel;

    public GameObject feeObj;
    public GameObject freeObj;

    public UILabel coinLabel;
    public UILabel expLabel;

    public ItemUIContainer rewardContainer;
    public UIExGrid refreshTaskContainer;

    #endregion

    #region field

    /// <summary>
    /// Set while rows are being added, so Update knows to refill the list once the row count
    /// matches.
    /// </summary>
    protected bool gridCountDirty = false;

    /// <summary>
    /// Rows keyed by their grid position, from 0 upward.
    /// </summary>
    protected Dictionary<int, TaskItemUI> taskItemUIList = new Dictionary<int, TaskItemUI>();
    /// <summary>
    /// Number of rows the current list needs; Update grows taskItemUIList toward this value.
    /// </summary>
    protected int maxGridCount = 0;

    protected TaskInfo curTargetTaskInfo;
    
    #endregion

    #region function

    /// <summary>
    /// Sorted tasks to show, keyed 0 to Count-1 in display order.
    /// </summary>
    private Dictionary<int, TaskInfo> curShowList = null;

    #region GUI

    void Awake()
    {
        mutualExclusion = true;

        if (actionTaskBtn != null)
        {
            UIEventListener.Get(actionTaskBtn).onClick = OnActionTask;
        }

        if (giveUpTaskBtn != null)
        {
            UIEventListener.Get(giveUpTaskBtn).onClick = OnGiveUpTask;
        }

		Layer = GUIZLayer.NORMALWINDOW;
    }

	void Update(){
		// Growing the grid is spread over frames: with 12 tasks and no rows, runs add 5, 5 and
		// then 2 rows, and a later run sees the counts match with the dirty flag set and fills all
		// 12.
		if( Time.frameCount % 3 == 0 ){
			if( taskItemUIList.Count < maxGridCount ){
				gridCountDirty = true;
				RefreshGrid( 5 );
			}else if( maxGridCount > taskItemUIList.Count ){
				gridCountDirty = true;
				RefreshGrid( -5 );
			}else if( gridCountDirty ){
				gridCountDirty = false;
				RefreshTaskList();
			}
		}
	}

    #endregion

    #region refresh

    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if ( _bind )
        {
		    // OnDisable also unbinds, so a hidden window stops rebuilding on task list updates.
		    GameCenter.taskMng.OnTaskListUpdate += Refresh;
        }
        else
        {
            GameCenter.taskMng.OnTaskListUpdate -= Refresh;
        }
    }

    void OnDisable()
    {
        HandEvent( false );
    }

    /// <summary>
    /// These overloads ignore their arguments and rebuild the whole list, so they can be attached
    /// to events with those signatures.
    /// </summary>
    protected void Refresh(bool _active)
    {
        Refresh();
    }

    protected void Refresh(TaskDataType _dataType, TaskType _type)
    {
        Refresh();
    }

    protected void Refresh()
    {
        // Keys run 0, 1, 2 and so on in the order tasks are met, which RefreshTaskList and Sort
        // rely on when they index by position.
        Dictionary<int, TaskInfo> list = new Dictionary<int, TaskInfo>();
        int temp = 0;

        bool hasGuild =  GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild;

        foreach (TaskType type in System.Enum.GetValues(typeof(TaskType)))
        {
            // Guild daily tasks are listed only for a guild member at level 30 or above, and
            // PostReward tasks are never listed.
            if (type == TaskType.GuildeDaily && (!hasGuild || !(GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 30)))
            {
                continue;
            }
            else if (type == TaskType.PostReward)
            {
                continue;
            }

            Dictionary<int, TaskInfo> temoList = GameCenter.taskMng.GetTaskDic(type);
            if (temoList != null)
            {
                foreach (TaskInfo info in temoList.Values)
                {
                    if (!(list.ContainsKey(temp)))
                    {
                        list[temp] = info;
                        ++temp;
                    }
                }
            }
        }

        RefreshTaskList(list);
    }

    protected void RefreshTime()
    {
    }

    protected void RefreshTaskList(Dictionary<int, TaskInfo> _list)
    {
        if (_list == null)
        {
            curShowList.Clear();
        }
        else
        {
            List<int> flaglst = new List<int>();
            List<int> sortlst = new List<int>();

            // Reads _list[0] through _list[Count-1], so the keys must be exactly 0 to Count-1.
            for ( int i = 0; i < _list.Count; i++ )
            {
                flaglst.Add(_list[i].ID);
                sortlst.Add(_list[i].ReqLevel);
            }

            curShowList = Sort(_list, flaglst);

            // Keeps the current selection if it is still listed; otherwise it takes the manager's
            // stored target, or the first sorted task when none is stored, and writes that choice
            // back to the manager.
            if (curTargetTaskInfo == null || !curShowList.ContainsValue(curTargetTaskInfo))
            {
                if (GameCenter.taskMng.CurWndTargetTaskInfo == null)
                {
                    curTargetTaskInfo = curShowList.Count > 0 ? curShowList[0] : null;
                    GameCenter.taskMng.SetWndCurTargetTaskInfo(curTargetTaskInfo);
                }
                else
                {
                    curTargetTaskInfo = GameCenter.taskMng.CurWndTargetTaskInfo;
                }

                // With nothing to select, the details panel is cleared through
                // OnSelectItemUI(null).
                if (curTargetTaskInfo == null)
                {
                    OnSelectItemUI(null);
                }
            }
        }

        RefreshTaskList();
    }

    /// <summary>
    /// Equal states put the higher SortFlag first. Otherwise an untaken or finished quest sorts
    /// before a quest in any other state, and an untaken and a finished quest by SortFlag.
    /// </summary>
    protected int TaskSort(TaskInfo _e1, TaskInfo _e2)
    {
        if (_e1.TaskState == _e2.TaskState)
        {
            // Subtracting the flags gives a descending order: flags 7 for _e1 and 3 for _e2 give
            // 3-7 = -4, so the flag-7 task comes first.
            return _e2.SortFlag - _e1.SortFlag;
        }
        else
        {
            bool e2First = _e2.TaskState == TaskStateType.UnTake || _e2.TaskState == TaskStateType.Finished;
            if (_e1.TaskState == TaskStateType.UnTake)
            {
                return e2First ? _e2.SortFlag - _e1.SortFlag : int.MinValue;
            }
            else if (_e1.TaskState == TaskStateType.Finished)
            {
                return e2First ? _e2.SortFlag - _e1.SortFlag : int.MinValue;
            }
            else
            {
                return e2First ? int.MaxValue : _e2.SortFlag - _e1.SortFlag;
            }
        }
    }

    protected Dictionary<int, TaskInfo> Sort(Dictionary<int, TaskInfo> _dic, List<int> _flagList)
    {
        Dictionary<int, TaskInfo> dic = new Dictionary<int, TaskInfo>();
        List<TaskInfo> elements = new List<TaskInfo>();

        // Copies the tasks out by position, sorts them with TaskSort, and rekeys the result from 0
        // in sorted order.
        for (int i = 0; i < _dic.Count; i++)
        {
            elements.Add(_dic[i]);
        }
        elements.Sort(new System.Comparison<TaskInfo>(TaskSort));
        for (int i = 0; i < elements.Count; i++)
        {
            dic[i] = elements[i];
        }
        return dic;
    }

    #endregion

    #region grid

    protected void RefreshTaskList()
    {
        // An empty list clears every row and sets maxGridCount to 0, but the rows stay in the
        // pool.
        if ( curShowList.Count == 0 )
        {
            maxGridCount = 0;
            foreach( TaskItemUI ui in taskItemUIList.Values )
            {
                ui.FillInfo( null );
            }
            return;
        }
        // Only rows that already exist are filled here; tasks beyond the pool are filled by the
        // refill that Update triggers once those rows have been added.
        maxGridCount = curShowList.Count;
		List<int> _lstFillItemUIIndex = new List<int> ();
        int i = 0;
        foreach (TaskInfo info in curShowList.Values)
        {
			_lstFillItemUIIndex.Add( i );
            TaskItemUI item = null;
            if (taskItemUIList.TryGetValue(i, out item))
            {
                item.FillInfo(info);
			}
            ++i;
        }

        // Rows past the end of the list are cleared, and the row holding the selected task is
        // selected again, which re-ticks its toggle and refreshes the details panel.
        foreach ( KeyValuePair< int, TaskItemUI > pair in taskItemUIList )
        {
			if (!_lstFillItemUIIndex.Contains( pair.Key ) )
            {
                taskItemUIList[pair.Key].FillInfo( null );
			}
			if( pair.Value.GetInfo() == curTargetTaskInfo ){
				OnSelectItemUI( pair.Value );
			}
        }
    }

	protected void RefreshGrid( int _addNumPerFrame )
    {
        int itemCount = taskItemUIList.Count;
		if (_addNumPerFrame > 0) {
			// Adds no more than the shortfall: with maxGridCount 12 and 10 rows, a request for 5
			// adds 2, at indexes 10 and 11.
			int perNum = maxGridCount - itemCount;
			_addNumPerFrame = Mathf.Min( _addNumPerFrame, perNum );
			if( _addNumPerFrame > 0 ){
				for (int i = 0; i < _addNumPerFrame; ++i) {
					AddOneGrid (itemCount);
					++itemCount;
				}
			}

		} else {
			int perNum = itemCount - maxGridCount;
			int numHide = Mathf.Min( Mathf.Abs( _addNumPerFrame ), perNum );
			if( numHide > 0 ){
				for( int i = 0; i < numHide ; ++i ){
					HideOneGrid( itemCount );
					--itemCount;
				}
			}
		}
    }

    private void AddOneGrid(int _index)
    {
        // A row already in the pool at this index is cleared and reactivated rather than built
        // again.
        if (taskItemUIList.Count > _index)
        {
            taskItemUIList[_index].FillInfo(null);
            taskItemUIList[_index].gameObject.SetActive(true);
            return;
        }

        TaskItemUI ui = TaskItemUI.CreatNew(refreshTaskContainer.transform, _index);

        if (ui != null)
        {

            ui.FillInfo(null);

            // New rows send clicks to OnSelectItemUI, and the grid is flagged to reposition so the
            // new rows are laid out.
            ui.OnSelectEvent += OnSelectItemUI;


                           
            taskItemUIList[_index] = ui;
		
            refreshTaskContainer.repositionNow = true;
        }
    }

    private void HideOneGrid(int _index)
    {
        if (!taskItemUIList.ContainsKey(_index))
        {
            Debug.LogError("试图隐藏的格子位置已经不存在！");
            return;
        }

        TaskItemUI ui = taskItemUIList[_index];

        if (ui != null)
        {
			ui.gameObject.SetActive ( false );
			ui.FillInfo ( null );
        }
    }

    #endregion

   
    #region details panel refresh

    protected void RefreshDetails(TaskInfo _info)
    {
        // The selection is also set here, so RefreshDetails doubles as the setter; passing null
        // clears every detail field.
        curTargetTaskInfo = _info;
        if (_info == null)
        {
            CleanDetails();
            RefreshGiveUpBtn();
            return;
        }

        if ( rewardTitleLab != null )
        {
            rewardTitleLab.gameObject.SetActive( true );
        }

        if (taskTitleLab != null)
        {
			taskTitleLab.text = "[b]" + _info.TaskName;
        }

        if (taskGoalLab != null)
        {
			taskGoalLab.text = "[b]" + _info.TaskGoalText;
        }

        if (coinLabel != null)
        {
			coinLabel.text = "[b]" + _info.RewardCoin.ToString();
        }

        if (expLabel != null)
        {
			expLabel.text = "[b]" + _info.RewardExp.ToString();
        }

        if (taskDesLab != null)
        {
			taskDesLab.text = "[b]" + _info.TaskDescription;
        }

        if (rewardContainer != null)
        {
            rewardContainer.gameObject.SetActive(true);
            // The last argument is the reward list's own count, so every reward item is passed in.
            rewardContainer.RefreshItems(_info.RewardList, 5, _info.RewardList.Count);
        }

        RefreshGiveUpBtn();
    }


    protected void CleanDetails()
    {
        if ( rewardTitleLab != null )
        {
            rewardTitleLab.gameObject.SetActive( false );
        }

        if (taskTitleLab != null)
        {
            taskTitleLab.text = string.Empty;
        }
        if (taskGoalLab != null)
        {
            taskGoalLab.text = string.Empty;
        }

        if (coinLabel != null)
        {
            coinLabel.text = string.Empty;
        }

        if (expLabel != null)
        {
            expLabel.text = string.Empty;
        }

        if (taskDesLab != null)
        {
            taskDesLab.text = string.Empty;
        }

        if (rewardContainer != null)
        {
            rewardContainer.gameObject.SetActive(false);
        }
    }

    #endregion

    #region 按钮事件响应

    private void OnSelectItemUI(TaskItemUI _itemUI)
    {
        if (_itemUI == null)
        {
            curTargetTaskInfo = null;
        }
        else
        {
            // Selecting a row makes its task the target, ticks its toggle and hides its new-task
            // marker; the choice is then stored in the manager so a rebuild keeps it.
            curTargetTaskInfo = _itemUI.GetInfo();


            _itemUI.SetCheckState(true);

            if (_itemUI.newTaskObj != null)
            {
                _itemUI.newTaskObj.SetActive(false);
            }
        }

        RefreshDetails(curTargetTaskInfo);
        GameCenter.taskMng.SetWndCurTargetTaskInfo(curTargetTaskInfo);
    }

    protected void OnClose(GameObject _go)
    {
        // Switches the UI manager to GUIType.NONE for both arguments.
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }

    protected void OnGiveUpTask(GameObject _go)
    {
        if (curTargetTaskInfo == null)
        {
            return;
        }

        // Main-line tasks cannot be given up here: the server is asked only for other types, with
        // the task ID and step, while a main task shows the text of config 58 as a client message.
        if (curTargetTaskInfo.TaskType != TaskType.Main)
        {
            GameCenter.taskMng.C2S_ReqGiveUpTask(this.curTargetTaskInfo.ID, this.curTargetTaskInfo.Step);
		}
		else
		{
			TextReplaceConfigRef textReplaceConfig = ConfigMng.Instance.GetTextReplaceConfigRef(58);
			if (textReplaceConfig != null)
			{
                GameCenter.messageMng.AddClientMsg(textReplaceConfig.textReplace, true);
			}
		}
	}


    protected void OnActionTask(GameObject _go)
    {
        // Acts on whichever task is currently selected; unlike give-up, there is no null check
        // before this call.
        PathFindUtility.TraceToAction(curTargetTaskInfo);
    }

    protected void RefreshGiveUpBtn()
    {

        // The give-up button is hidden whether or not a task is selected.
        if (giveUpTaskBtn != null)
        {
            giveUpTaskBtn.gameObject.SetActive( false );
        }
    }
    #endregion

    #endregion
}
