/*
 * Describes one activity entry from its DartRef config: its role type, the player's state,
 * progress against maxTimes, and two daily opening windows. Time-of-day properties parse the
 * config's hour:minute strings into DateTime values, and IsInTime checks the player's clock
 * against both windows through GameCenter.timeMng. UpdataeProcess supplies the used count from
 * which Times, RemainCount and LeftTimes are derived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DartInfo
{
    public enum Type
    {
        None = 0,
        Protect = 1,
        Robber,
        Private,
    }

    public enum State
    {
        None = 0,
        Protect = 1,
        Robber = 2,
        ProAndRob = 3,
    }

    public DartRef curDartRef;
    public Type curType;

    protected int process;
    protected State curState;

    protected int leftTimes;
    public int maxTimes = 3;

    public DartInfo(int _id, Type _type, State _state)
    {
        curDartRef = ConfigMng.Instance.GetDartRef(_id);
        // A config type of 1 keeps the requested type; any other config type forces Private.
        curType = curDartRef.type == 1 ? _type : Type.Private;
        curState = _state;
    }

    public string Time
    {
        get
        {
            return curDartRef == null ? string.Empty : "[b]" + curDartRef.opentime + "-" + curDartRef.endtime + "  " + curDartRef.twoOpentime + "-" + curDartRef.twoEndtime;
        }
    }

    public bool IsInTime
    {
        get
        {
            // A result of 0 from JugeMentTimeIsInside counts as inside the window.
            bool bl1 = GameCenter.timeMng.JugeMentTimeIsInside(OpenTime, EndTime, GameCenter.mainPlayerMng.TimeDate) == 0;
            bool bl2 = GameCenter.timeMng.JugeMentTimeIsInside(TwoOpentime, TwoEndtime, GameCenter.mainPlayerMng.TimeDate) == 0;
            // Equivalent to bl1 || bl2: true when either window contains the player's time.
            bl1 = bl2 ? bl2 : bl1;
            return bl1;
        }
    }

    public string Times
    {
        get
        {
            // Shows the remaining count. Example: maxTimes 3 and
            // process 1 show "2/3".
            int remain = Mathf.Clamp(maxTimes - process, 0, maxTimes);
            // With process 5 the clamp gives 0 and shows "0/3"; a negative process cannot push the
            // count above maxTimes.
            return "[b]" + remain + "/" + maxTimes;
        }
    }

    public List<int> TruckInfoIDList
    {
        get
        {
            if (curType == Type.Protect)
            {
                return curDartRef == null ? new List<int>() : curDartRef.uesTruckId;
            }
            else if (curType == Type.Robber)
            {
                return curDartRef == null ? new List<int>() : curDartRef.killtruckId;
            }
            else if (curType == Type.Private)
            {
                return curDartRef == null ? new List<int>() : curDartRef.uesTruckId;
            }
            return new List<int>();
        }
    }

    public State CurState
    {
        get { return curState; }
    }

    public int CurCamp
    {
        get { return curDartRef == null ? 0 : curDartRef.camp; }
    }

    public bool IsCountBeyondMax
    {
        // True while uses remain, e.g. process 2 of 3; false at 3 or more.
        get { return process < maxTimes; }
    }

    public int RemainCount
    {
        // Unlike Times this is not clamped: process 4 with maxTimes 3 gives -1.
        get { return maxTimes - process; }
    }

    public int LeftTimes
    {
        get { return maxTimes - leftTimes; }
    }

    /// <summary>
    /// process and leftTimes always receive the same value, so LeftTimes equals RemainCount.
    /// </summary>
    public void UpdataeProcess(int _process) { process = _process; leftTimes = _process; }
    public int NpcID { get { return curDartRef == null ? 0 : curDartRef.npcId; } }
    public void SetType(Type _type) { curType = _type; }
    /// <summary>
    /// Only 1 maps to Protect; any other value, including 3, maps to Robber.
    /// </summary>
    public void SetState(int _state) { curState = _state == 1 ? State.Protect : State.Robber; }

    public DateTime CurTime
    {
        get 
        {
            DateTime time = GameCenter.mainPlayerMng.TimeDate;
            // Rebuilding from hour, minute and second drops the date, so the parsed value has
            // today's date and the player's time of day, comparable with OpenTime and the other
            // window bounds.
            return Convert.ToDateTime(time.Hour + ":" + time.Minute + ":" + time.Second);
        }
    }

    public DateTime OpenTime
    {
        get 
        {
            // Config times are hour:minute strings; appending ":00" makes a full time that parses
            // to today's date.
            return curDartRef == null ? DateTime.Now : Convert.ToDateTime(curDartRef.opentime + ":00");
        }
    }

    public DateTime EndTime
    {
        get 
        {
            if (curDartRef == null)
            {
                return DateTime.Now;
            }
            else 
            {
                // "24:00" would not parse as a time of day, so it becomes 23:59:59, the last
                // second of the day.
                return string.Equals("24:00", curDartRef.endtime) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(curDartRef.endtime + ":00");
            }
        }
    }

    public DateTime TwoOpentime
    {
        get 
        {
            return curDartRef == null ? DateTime.Now : Convert.ToDateTime(curDartRef.twoOpentime + ":00");
        }
    }

    public DateTime TwoEndtime
    {
        get 
        {
            if (curDartRef == null)
            {
                return DateTime.Now;
            }
            else
            {
                return string.Equals("24:00", curDartRef.twoEndtime) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(curDartRef.twoEndtime + ":00");
            }
        }
    }
}
