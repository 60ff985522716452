/*
 * Copies the times, description, exchange score and entries of a 0xF116 sale message into fields,
 * casting numbers to int.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 限时秒杀活动的数据（pt_gm_act_sale_f116 的拷贝）
/// </summary>
public class LimitedTimeKillData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;
    public int exchange_score;
    public List<gm_act_sale_des> datas = new List<gm_act_sale_des>();

    public LimitedTimeKillData(pt_gm_act_sale_f116 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
        exchange_score = (int)_info.exchange_score;
        // AddRange puts the entries into this object's own list, so later changes to the message's
        // list do not reach it.
        datas.AddRange(_info.datas);
    }
}
