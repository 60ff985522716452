using System;
using UnityEngine;

/// <summary>
/// Time windows of the day, and the time the game has been played.
/// </summary>
public class TimeMng
{
    const string KPlayTime = "TimeMng_PlayTime";

    protected float startTime;

    public static TimeMng CreateNew()
    {
        TimeMng timeMng = new TimeMng();
        timeMng.startTime = Time.realtimeSinceStartup;
        return timeMng;
    }

    /// <summary>
    /// Where a time of day lies against a daily window: -1 before it, 0 inside it (ends
    /// included), 1 after it. Only the time of day of each value counts.
    /// </summary>
    public int JugeMentTimeIsInside(DateTime _start, DateTime _end, DateTime _cur)
    {
        TimeSpan cur = _cur.TimeOfDay;
        if (cur < _start.TimeOfDay)
        {
            return -1;
        }
        if (cur > _end.TimeOfDay)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// The game ends: adds this session's seconds to the total play time kept in PlayerPrefs.
    /// </summary>
    public void EndTime()
    {
        int seconds = (int)(Time.realtimeSinceStartup - startTime);
        PlayerPrefs.SetInt(KPlayTime, PlayerPrefs.GetInt(KPlayTime, 0) + seconds);
        PlayerPrefs.Save();
        startTime = Time.realtimeSinceStartup;
    }
}
