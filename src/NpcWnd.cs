using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NPC对话窗口中的任务页：显示该NPC身上的任务，未接的任务可接取
/// </summary>
public class NpcWnd : SubWnd
{
    public UILabel taskName;
    public UILabel taskDes;
    public UIButton acceptBtn;
    public GameObject noTask;

    protected NPCInfo curTarget;
    public NPCInfo CurTarget
    {
        get { return curTarget; }
        set { curTarget = value; }
    }

    protected TaskInfo curTask;

    void Awake()
    {
        if (acceptBtn != null)
        {
            UIEventListener.Get(acceptBtn.gameObject).onClick = OnClickAccept;
        }
    }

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
        curTask = null;
        if (curTarget != null && curTarget.RefData != null)
        {
            List<TaskInfo> list = GameCenter.taskMng.GetNPCTaskList(curTarget.RefData.id);
            if (list.Count > 0)
            {
                curTask = list[0];
            }
        }
        if (noTask != null)
        {
            noTask.SetActive(curTask == null);
        }
        if (taskName != null)
        {
            taskName.text = curTask == null ? string.Empty : curTask.TaskName;
        }
        if (taskDes != null)
        {
            taskDes.text = curTask == null ? string.Empty : curTask.TaskDescription;
        }
        if (acceptBtn != null)
        {
            acceptBtn.gameObject.SetActive(curTask != null && curTask.TaskState == TaskStateType.UnTake);
        }
    }

    protected void OnClickAccept(GameObject _go)
    {
        if (curTask != null && curTask.TaskState == TaskStateType.UnTake)
        {
            GameCenter.taskMng.C2S_ReqAcceptTask(curTask.ID, curTask.Step);
            GameCenter.uIMng.HideGUI(GUIType.NPCDIALOGUE);
        }
    }
}
