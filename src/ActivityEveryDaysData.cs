using System;
using System.Collections.Generic;

/// <summary>
/// The player's progress in one daily activity, as the server sends it (pt_activity_info_d106).
/// </summary>
public class ActivityEveryDaysSerData
{
    public int curActivityDot;
    public int state;
    /// <summary>
    /// Set once the first update after login is complete.
    /// </summary>
    public bool received = false;

    public void UpdateCurActivityDot(int _activityDot, int _state)
    {
        curActivityDot = _activityDot;
        state = _state;
    }
}
/// <summary>
/// One daily activity entry from config (ActivitiesRef) and its progress from the server.
/// </summary>
public class ActivityEveryDaysData
{
    protected ActivitiesRef curRef;

    protected ActivityEveryDaysSerData curSerData;

    public ActivityEveryDaysData(ActivitiesRef _curRef)
    {
        curRef = _curRef;
        curSerData = new ActivityEveryDaysSerData();
    }

    public ActivityEveryDaysSerData CurSerData
    {
        get
        {
            return curSerData;
        }
    }

    public int ID
    {
        get
        {
            return curRef == null ? 0 : curRef.id;
        }
    }

    /// <summary>
    /// The camp the activity belongs to; 0 for every camp.
    /// </summary>
    public int Camp
    {
        get
        {
            return curRef == null ? 0 : curRef.camp;
        }
    }

    /// <summary>
    /// The server's state of the activity; -1 until the first update after login is complete.
    /// </summary>
    public int states
    {
        get
        {
            return curSerData.received ? curSerData.state : -1;
        }
    }

    /// <summary>
    /// Called once, after the first update from the server: from now on the state counts.
    /// </summary>
    public void UpdateNewFuntion()
    {
        curSerData.received = true;
    }
}
