/*
 * Wraps PrerogativeDiamondData as an ActorInfo for the UI. It exposes the start and end times
 * formatted by TimeStamp.TimeToDayString, the description, and the entry list.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class PrerogativeDiamondInfo : ActorInfo
{
    public PrerogativeDiamondInfo(PrerogativeDiamondData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// The data is stored in the base field od. The as cast yields null if od holds an object of
    /// any other type.
    /// </summary>
    protected PrerogativeDiamondData serverData
    {
        get { return od as PrerogativeDiamondData; }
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

    public List<act_diamond_package_des> PrerogativeDiamondDataList
    {
        get { return serverData.datas; }
    }
}
