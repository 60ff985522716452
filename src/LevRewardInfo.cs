/// <summary>
/// 冲级排行活动的时间（pt_gm_act_lv_rank_f12c）
/// </summary>
public class LevRewardInfo
{
    public int startTime;
    public int endTime;

    public LevRewardInfo(pt_gm_act_lv_rank_f12c _info)
    {
        Update(_info);
    }

    /// <summary>
    /// The constructor calls this too; each later message overwrites both times, cast to int.
    /// </summary>
    public void Update(pt_gm_act_lv_rank_f12c _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
    }
}
