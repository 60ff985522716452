/*
 * Turns a pt_gm_act_point_package_f079 message into event data: its times cast to int, its
 * description, and its package entries added one by one to a list of its own.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class TimesDiscountsData : ActorData {
    public int startTime;
    public int endTime;
    public int close_time;
    public string desc;
    public List<act_point_package_des> datas = new List<act_point_package_des>();

    public TimesDiscountsData(pt_gm_act_point_package_f079 _info) {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        close_time = (int)_info.close_time;
        desc = _info.desc;
        datas.Clear();
        for (int i = 0; i < _info.datas.Count; i++) {
            datas.Add(_info.datas[i]);
        }
    }
}
