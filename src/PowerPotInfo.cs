/*
 * Builds one furnace entry for each config row whose req_prof is 0 or the main player's
 * profession, keyed by row id. It then applies the server's furnace list to those entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 主角职业的所有魔炉，键为魔炉id
/// </summary>
public class PowerPotInfo
{
    protected Dictionary<int, PowePotUIInfo> potDic = new Dictionary<int, PowePotUIInfo>();

    public PowerPotInfo(MainPlayerMng _mng)
    {
        int prof = _mng.MainPlayerInfo.Prof;
        foreach (PowerFurnRef data in ConfigMng.Instance.GetPowerFurnRefTable().Values)
        {
            if (data.req_prof == 0 || data.req_prof == prof)
                potDic[data.id] = new PowePotUIInfo(data);
        }
    }

    /// <summary>
    /// 服务端的魔炉列表：各魔炉的等级与状态
    /// </summary>
    public void GetPowerPotListSerData(pt_strength_oven_info_d186 _info)
    {
        for (int i = 0; i < _info.strength_oven_list.Count; i++)
        {
            strength_oven_list data = _info.strength_oven_list[i];
            PowePotUIInfo pot;
            // Ovens from the server that have no entry here, such as another profession's, are
            // skipped.
            if (potDic.TryGetValue((int)data.oven_id, out pot))
                pot.Update((int)data.oven_lev, (int)data.oven_state);
        }
    }
}
