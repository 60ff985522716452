/*
 * Lists the current NPC's tasks, one row each, and reuses row objects between refreshes, creating
 * new ones only when the list grows. Refresh runs on open and on every task list update. Each
 * row's click handler gets its task through the listener's parameter. Clicking a task not yet
 * taken sends the accept request and closes the NPC dialogue; clicking any other task does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NPC对话窗口中的任务页：列出该NPC身上的任务（每个一行NPCTaskItemUI），点未接的任务即接取
/// </summary>
public class NpcWnd : SubWnd
{
    public UIGrid taskGrid;
    public NPCTaskItemUI taskItemPrefab;
    public GameObject noTask;

    protected NPCInfo curTarget;
    public NPCInfo CurTarget
    {
        get { return curTarget; }
        set { curTarget = value; }
    }

    protected List<NPCTaskItemUI> taskItems = new List<NPCTaskItemUI>();

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.taskMng.OnTaskListUpdate += Refresh;
        }
        else
        {
            GameCenter.taskMng.OnTaskListUpdate -= Refresh;
        }
    }

    protected void Refresh()
    {
        // Stays empty when there is no target or no config row. That shows the no-task mark and
        // blanks every row.
        List<TaskInfo> tasks = new List<TaskInfo>();
        if (curTarget != null && curTarget.RefData != null)
        {
            tasks = GameCenter.taskMng.GetNPCTaskList(curTarget.RefData.id);
        }
        if (noTask != null)
        {
            noTask.SetActive(tasks.Count <= 0);
        }
        // Rows beyond the new count are kept with a null task rather than destroyed, so a longer
        // list later can reuse them.
        for (int i = tasks.Count; i < taskItems.Count; i++)
        {
            taskItems[i].Task = null;
        }
        for (int i = 0; i < tasks.Count; i++)
        {
            if (taskItems.Count <= i)
            {
                NPCTaskItemUI item = Instantiate(taskItemPrefab) as NPCTaskItemUI;
                item.transform.parent = taskGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                taskItems.Add(item);
            }
            taskItems[i].Task = tasks[i];
            // Rebinding on every refresh replaces the earlier handler and parameter, so a reused
            // row reports its current task.
            UIEventListener.Get(taskItems[i].gameObject).onClick = OnClickTask;
            UIEventListener.Get(taskItems[i].gameObject).parameter = tasks[i];
        }
        taskGrid.Reposition();
    }

    /// <summary>
    /// 未接的任务：接取并关闭对话
    /// </summary>
    protected void OnClickTask(GameObject _go)
    {
        TaskInfo task = UIEventListener.Get(_go).parameter as TaskInfo;
        if (task != null && task.TaskState == TaskStateType.UnTake)
        {
            // Sends the task's id and step; nothing waits here for the server's answer.
            GameCenter.taskMng.C2S_ReqAcceptTask(task.ID, task.Step);
            GameCenter.uIMng.HideGUI(GUIType.NPCDIALOGUE);
        }
    }
}
