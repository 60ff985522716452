/*
 * Wraps PrerogativeBagData as an ActorInfo for the UI. It exposes the start and end times
 * formatted by TimeStamp.TimeToDayString, the description, and the entry list.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class PrerogativeBagInfo : ActorInfo
{
    public PrerogativeBagInfo(PrerogativeBagData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// The data is stored in the base field od. The as cast yields null if od holds an object of
    /// any other type.
    /// </summary>
    protected PrerogativeBagData serverData
    {
        get { return od as PrerogativeBagData; }
        set { od = value; }
    }

    public string StartTime
    {
        get { return TimeStamp.TimeToDayString(serverData.startTime); }
    }

    public string EndTime
    {
        get { return TimeStamp.TimeToDayString(serverData.endTime); }
    }

    public string DesLab
    {
        get { return serverData.desc; }
    }

    public List<act_rmb_package_des> PrerogativeBagDataList
    {
        get { return serverData.datas; }
    }
}
