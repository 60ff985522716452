/*
 * Copies the drop event's fields from the server message, narrowing both timestamps to int.
 */
using st.net.NetBase;

/// <summary>
/// 特殊掉落活动的数据（pt_gm_act_drop_f117 的拷贝）
/// </summary>
public class SpecialDropData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;

    public SpecialDropData(pt_gm_act_drop_f117 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
    }
}
