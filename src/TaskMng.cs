/*
 * Keeps the player's current tasks in memory, grouped by task type and keyed by task ID, and keeps
 * them in step with the server messages whose handlers Init registers. The full list message
 * rebuilds everything. Update and accept replies go through UpdateTasks, which adds or refreshes
 * each entry through SetTask, then raises AddNewTask for brand new ones and OnTaskListUpdate once.
 * Delete and finish replies drop one task, and the window's selected task is cleared when its task
 * leaves. The C2S methods only send requests and change no local state.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 任务系统
/// </summary>
public class TaskMng
{
    #region 事件

    /// <summary>
    /// 任务列表变化
    /// </summary>
    public Action OnTaskListUpdate;
    /// <summary>
    /// 接到新任务
    /// </summary>
    public Action<TaskInfo> AddNewTask;

    #endregion

    #region 字段

    /// <summary>
    /// 按任务类型分组的任务,key为任务ID
    /// </summary>
    protected Dictionary<TaskType, Dictionary<int, TaskInfo>> taskDic = new Dictionary<TaskType, Dictionary<int, TaskInfo>>();

    /// <summary>
    /// Cleared by RemoveTask, by UnRegist and by a full list refresh that no longer holds its ID;
    /// otherwise it stays as SetWndCurTargetTaskInfo left it.
    /// </summary>
    protected TaskInfo curWndTargetTaskInfo = null;

    protected bool isOpenDialog = false;

    #endregion

    #region 属性

    /// <summary>
    /// 任务界面当前选中的任务
    /// </summary>
    public TaskInfo CurWndTargetTaskInfo
    {
        get { return curWndTargetTaskInfo; }
    }

    /// <summary>
    /// NPC对话窗口是否已打开
    /// </summary>
    public bool IsOpenDialog
    {
        get { return isOpenDialog; }
    }

    #endregion

    #region 构造

    /// <summary>
    /// An existing manager is reused: UnRegist first removes its handlers and clears its tasks, so
    /// the following Init starts from no handlers and no tasks.
    /// </summary>
    public static TaskMng CreateNew(MainPlayerMng _main)
    {
        if (_main.taskMng == null)
        {
            TaskMng taskMng = new TaskMng();
            taskMng.Init();
            return taskMng;
        }
        _main.taskMng.UnRegist();
        _main.taskMng.Init();
        return _main.taskMng;
    }

    protected void Init()
    {
        //53267 d013 任务列表
        MsgHander.Regist(0xD013, S2C_GotTaskList);
        //53268 d014 任务更新
        MsgHander.Regist(0xD014, S2C_UpdateTask);
        //53271 d017 删除任务
        MsgHander.Regist(0xD017, S2C_DelTask);
        //53272 d018 接取任务返回
        MsgHander.Regist(0xD018, S2C_AcceptTask);
        //53273 d019 完成任务返回
        MsgHander.Regist(0xD019, S2C_FinishTask);
        isOpenDialog = false;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD013, S2C_GotTaskList);
        MsgHander.UnRegist(0xD014, S2C_UpdateTask);
        MsgHander.UnRegist(0xD017, S2C_DelTask);
        MsgHander.UnRegist(0xD018, S2C_AcceptTask);
        MsgHander.UnRegist(0xD019, S2C_FinishTask);
        taskDic.Clear();
        curWndTargetTaskInfo = null;
    }

    #endregion

    #region 访问

    /// <summary>
    /// 某类型的任务,没有时为null
    /// </summary>
    public Dictionary<int, TaskInfo> GetTaskDic(TaskType _type)
    {
        Dictionary<int, TaskInfo> dic = null;
        taskDic.TryGetValue(_type, out dic);
        return dic;
    }

    /// <summary>
    /// 当前的镖车任务,没有时为null
    /// </summary>
    public TaskInfo GetDartTaskInfo()
    {
        // Returns whichever dart task the dictionary enumerates first; an empty or absent group
        // gives null.
        Dictionary<int, TaskInfo> dic = GetTaskDic(TaskType.Dart);
        if (dic != null)
        {
            foreach (TaskInfo info in dic.Values)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// 该NPC身上的任务:身上任务中该步骤归此NPC的,以及此NPC可接而未接的任务
    /// </summary>
    public List<TaskInfo> GetNPCTaskList(int _npcID)
    {
        List<TaskInfo> list = new List<TaskInfo>();
        // First pass: tasks already held whose current step names this NPC, whatever their state.
        foreach (Dictionary<int, TaskInfo> dic in taskDic.Values)
        {
            foreach (TaskInfo info in dic.Values)
            {
                if (info.NpcID == _npcID)
                {
                    list.Add(info);
                }
            }
        }
        List<TaskStepRef> startList = ConfigMng.Instance.GetStartTaskListFromNPC(_npcID);
        if (startList != null)
        {
            // Second pass: steps this NPC starts, skipped when above the player's level or when
            // the task is already held under any type; for example, a level-12 step is left out
            // for a level-10 player.
            int lev = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            for (int i = 0; i < startList.Count; i++)
            {
                TaskStepRef stepRef = startList[i];
                if (stepRef.lev > lev || HasTask(stepRef.task))
                {
                    continue;
                }
                // These UnTake entries are built for the caller only and are not stored in
                // taskDic, so HasTask and later messages do not see them.
                list.Add(new TaskInfo(stepRef.task, stepRef.step, TaskStateType.UnTake));
            }
        }
        return list;
    }

    public void SetWndCurTargetTaskInfo(TaskInfo _info)
    {
        curWndTargetTaskInfo = _info;
    }

    /// <summary>
    /// 设置能否打开NPC对话:false表示对话窗口已打开,true表示已关闭
    /// </summary>
    public void SetNPCDialogActive(bool _active)
    {
        isOpenDialog = !_active;
    }

    protected bool HasTask(int _id)
    {
        // Every group is searched, because the ID alone does not say which type holds the task.
        foreach (Dictionary<int, TaskInfo> dic in taskDic.Values)
        {
            if (dic.ContainsKey(_id))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 按服务端数据新增或更新任务,返回是否为新任务
    /// </summary>
    protected bool SetTask(task_list_info _data, out TaskInfo _info)
    {
        // The ID is looked up in every group because a task's type is known only from its stored
        // step row.
        int id = (int)_data.task_id;
        foreach (Dictionary<int, TaskInfo> dic in taskDic.Values)
        {
            if (dic.TryGetValue(id, out _info))
            {
                TaskType oldType = _info.TaskType;
                _info.Update((int)_data.task_step, (TaskStateType)_data.task_status);
                // A new step may carry a different TaskType; the entry then moves to the matching
                // group, so GetTaskDic returns it under its current type.
                if (oldType != _info.TaskType)
                {
                    dic.Remove(id);
                    AddToDic(_info);
                }
                // Existing tasks report false, so UpdateTasks does not raise AddNewTask for them.
                return false;
            }
        }
        _info = new TaskInfo(id, (int)_data.task_step, (TaskStateType)_data.task_status);
        AddToDic(_info);
        return true;
    }

    protected void AddToDic(TaskInfo _info)
    {
        // Groups are created on first use, so GetTaskDic returns null for a type never seen.
        if (!taskDic.ContainsKey(_info.TaskType))
        {
            taskDic[_info.TaskType] = new Dictionary<int, TaskInfo>();
        }
        // The indexer replaces any entry with the same ID instead of throwing.
        taskDic[_info.TaskType][_info.ID] = _info;
    }

    protected void RemoveTask(int _id)
    {
        // Stops after the first group holding the ID; an unknown ID changes nothing and raises no
        // error.
        foreach (Dictionary<int, TaskInfo> dic in taskDic.Values)
        {
            TaskInfo info = null;
            if (dic.TryGetValue(_id, out info))
            {
                dic.Remove(_id);
                if (curWndTargetTaskInfo == info)
                {
                    curWndTargetTaskInfo = null;
                }
                return;
            }
        }
    }

    protected void UpdateTasks(List<task_list_info> _tasks)
    {
        List<TaskInfo> newTasks = new List<TaskInfo>();
        for (int i = 0; i < _tasks.Count; i++)
        {
            TaskInfo info = null;
            if (SetTask(_tasks[i], out info))
            {
                newTasks.Add(info);
            }
        }
        // AddNewTask runs only after the whole batch is applied, so handlers see the fully updated
        // list; OnTaskListUpdate then fires once per message.
        if (AddNewTask != null)
        {
            for (int i = 0; i < newTasks.Count; i++)
            {
                AddNewTask(newTasks[i]);
            }
        }
        if (OnTaskListUpdate != null)
        {
            OnTaskListUpdate();
        }
    }

    #endregion

    #region S2C

    protected void S2C_GotTaskList(Pt _info)
    {
        pt_task_list_d013 pt = _info as pt_task_list_d013;
        if (pt != null)
        {
            // The full list replaces the local state: every group is dropped and rebuilt, and
            // AddNewTask is not raised for these entries.
            taskDic.Clear();
            for (int i = 0; i < pt.tasks.Count; i++)
            {
                TaskInfo info = null;
                SetTask(pt.tasks[i], out info);
            }
            // Only the selected task's ID is checked; the selection is cleared when the new list
            // no longer holds that ID.
            if (curWndTargetTaskInfo != null && !HasTask(curWndTargetTaskInfo.ID))
            {
                curWndTargetTaskInfo = null;
            }
            if (OnTaskListUpdate != null)
            {
                OnTaskListUpdate();
            }
        }
    }

    protected void S2C_UpdateTask(Pt _info)
    {
        pt_update_task_d014 pt = _info as pt_update_task_d014;
        if (pt != null)
        {
            UpdateTasks(pt.tasks);
        }
    }

    protected void S2C_AcceptTask(Pt _info)
    {
        pt_accept_task_response_d018 pt = _info as pt_accept_task_response_d018;
        if (pt != null)
        {
            UpdateTasks(pt.tasks);
        }
    }

    protected void S2C_DelTask(Pt _info)
    {
        pt_del_task_d017 pt = _info as pt_del_task_d017;
        if (pt != null)
        {
            RemoveTask((int)pt.taskid);
            if (OnTaskListUpdate != null)
            {
                OnTaskListUpdate();
            }
        }
    }

    protected void S2C_FinishTask(Pt _info)
    {
        pt_finish_task_response_d019 pt = _info as pt_finish_task_response_d019;
        if (pt != null)
        {
            RemoveTask((int)pt.taskid);
            if (OnTaskListUpdate != null)
            {
                OnTaskListUpdate();
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求任务列表
    /// </summary>
    public void C2S_ReqTaskList()
    {
        NetMsgMng.SendMsg(new pt_req_task_list_d01c());
    }

    /// <summary>
    /// 请求接取任务
    /// </summary>
    public void C2S_ReqAcceptTask(int _id, int _step)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = 20012;
        msg.data_One = (ulong)_id;
        msg.data_Two = (ulong)_step;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求放弃任务
    /// </summary>
    public void C2S_ReqGiveUpTask(int _id, int _step)
    {
        pt_del_task_d017 msg = new pt_del_task_d017();
        // The request reuses the same message type that S2C_DelTask receives, with the ID and step
        // cast to its unsigned fields.
        msg.taskid = (uint)_id;
        msg.taskstep = (uint)_step;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
