/*
 * Holds one turntable activity's data built from a pt_gm_act_turntable_f082 packet: the
 * constructor narrows the three time fields to int, copies the description, and adds each datas
 * entry to this object's own list.
 */
using st.net.NetBase; 
using System.Collections.Generic;
using UnityEngine;

 /*转盘活动数据*/
public class SlyderAdventuresData : ActorData
{
	public int startTime;
    /*活动结束时间*/
	public int endTime;
    /*关闭成功时间*/
	public int close_time;
    /*活动描述*/
	public string desc;
    public List<act_turntable_des> datas = new List<act_turntable_des>();

    public SlyderAdventuresData(pt_gm_act_turntable_f082 _info)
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
