/// <summary>
/// 一种功能奖励的当前一步：配置由 sort 与 step 确定，任务完成数与状态来自服务端
/// </summary>
public class FunctionRewardInfo
{
    /// <summary>
    /// 0进行中，1可领取，2已领取
    /// </summary>
    public int state;
    /// <summary>
    /// 已完成的任务数
    /// </summary>
    public int taskNum;

    protected int sort;
    protected int step;

    public FunctionRewardInfo(pt_task_step_info_f00a pt)
    {
        sort = (int)pt.sort;
        step = (int)pt.step;
        taskNum = (int)pt.num;
        state = (int)pt.status;
    }

    public StoryRewardRef StoryRewardRef
    {
        get { return ConfigMng.Instance.GetFunctionRewardRef(sort, step); }
    }
}
