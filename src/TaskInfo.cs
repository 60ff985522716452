/*
 * Holds one task's ID, step and state together with that step's configuration row, which ConfigMng
 * supplies when the object is built and again whenever Update sees a new step. Every display
 * property reads the cached row and falls back to an empty string, 0, an empty list or
 * TaskType.UnKnow when the lookup found nothing.
 */
using System.Collections.Generic;

/// <summary>
/// 一个任务步骤:任务ID、步骤、状态,以及任务配置中该步骤的显示数据
/// </summary>
public class TaskInfo
{
    protected int id;
    protected int step;
    protected TaskStateType taskState;
    /// <summary>
    /// Config row for (id, step); null when the configuration has no such step, which is what every
    /// property below guards against.
    /// </summary>
    protected TaskStepRef stepRef;

    public TaskInfo(int _id, int _step, TaskStateType _state)
    {
        id = _id;
        step = _step;
        taskState = _state;
        stepRef = ConfigMng.Instance.GetTaskStepRef(_id, _step);
    }

    /// <summary>
    /// 服务端推送的新状态。步骤变化时重新取配置
    /// </summary>
    public void Update(int _step, TaskStateType _state)
    {
        // The same step means the cached row is still valid, so only the state changes and the
        // config lookup is skipped.
        if (_step != step)
        {
            step = _step;
            stepRef = ConfigMng.Instance.GetTaskStepRef(id, step);
        }
        taskState = _state;
    }

    public int ID
    {
        get { return id; }
    }

    public int Step
    {
        get { return step; }
    }

    public TaskStateType TaskState
    {
        get { return taskState; }
    }

    public TaskType TaskType
    {
        get { return stepRef == null ? TaskType.UnKnow : stepRef.sort; }
    }

    public string TaskName
    {
        get { return stepRef == null ? string.Empty : stepRef.name; }
    }

    public string TaskGoalText
    {
        get { return stepRef == null ? string.Empty : stepRef.target; }
    }

    public string TaskDescription
    {
        get { return stepRef == null ? string.Empty : stepRef.des; }
    }

    public int RewardCoin
    {
        get { return stepRef == null ? 0 : stepRef.coin; }
    }

    public int RewardExp
    {
        get { return stepRef == null ? 0 : stepRef.exp; }
    }

    public List<ItemValue> RewardList
    {
        // With a row this is the row's own list, so changes to it change the configuration data;
        // without one a new empty list is made on each call.
        get { return stepRef == null ? new List<ItemValue>() : stepRef.reward; }
    }

    /// <summary>
    /// 接取需要的等级
    /// </summary>
    public int ReqLevel
    {
        get { return stepRef == null ? 0 : stepRef.lev; }
    }

    /// <summary>
    /// 同状态下的排序权重:主线最前,其次支线
    /// </summary>
    public int SortFlag
    {
        get
        {
            // Derived from TaskType, so a task with no row (UnKnow) gets 0; a main task's 2 sorts
            // before a branch task's 1.
            switch (TaskType)
            {
                case TaskType.Main:
                    return 2;
                case TaskType.Branch:
                    return 1;
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// 接取(未接取)或交付(已接取)该步骤的NPC
    /// </summary>
    public int NpcID
    {
        get { return stepRef == null || stepRef.takeFromNpc == null ? 0 : stepRef.takeFromNpc.npcID; }
    }
}
