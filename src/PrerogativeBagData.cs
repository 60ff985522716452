/*
 * Copies one rmb-package packet into client-side data. The three time fields are cast to int, the
 * description is kept, and the entries are copied one by one into this object's own list, which
 * PrerogativeBagInfo later reads.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;


public class PrerogativeBagData : ActorData
{
    public int startTime;
    public int endTime;
    public int close_time;
    public string desc;
    public List<act_rmb_package_des> datas = new List<act_rmb_package_des>();

    public PrerogativeBagData(pt_gm_act_rmb_package_f081 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        close_time = (int)_info.close_time;
        desc = _info.desc;
        datas.Clear();
        for (int i = 0; i < _info.datas.Count; i++)
        {
            datas.Add(_info.datas[i]);
        }
    }
}
