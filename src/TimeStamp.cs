/*
 * Converts second counts since 1970 UTC into DateTime values and display strings, and reads the
 * current count. Only TimeToDayString converts to the device's local time; the other methods
 * format the UTC-based value as given.
 */
using System;

/// <summary>
/// 时间戳（1970年起的秒数）与显示文字之间的转换
/// </summary>
public static class TimeStamp
{
    /// <summary>
    /// Marked Utc, so ToLocalTime in TimeToDayString shifts by the device's time zone offset.
    /// </summary>
    static readonly DateTime unixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// 时间戳对应的时间；调用者已把时区秒数加进时间戳，所以不再转换成本地时间
    /// </summary>
    public static DateTime GetUinxTime(int _time)
    {
        return unixStart.AddSeconds(_time);
    }

    /// <summary>
    /// 当前时间戳
    /// </summary>
    public static int TimeNowToInt()
    {
        // The cast truncates fractional seconds, so the result is whole seconds.
        return (int)(DateTime.UtcNow - unixStart).TotalSeconds;
    }

    /// <summary>
    /// 时间戳的本地日期，如 2017-05-01
    /// </summary>
    public static string TimeToDayString(int _time)
    {
        return unixStart.AddSeconds(_time).ToLocalTime().ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// 已含时区的时间戳的时分，如 09:05
    /// </summary>
    public static string TimeToStringHourMinute(int _time)
    {
        return GetUinxTime(_time).ToString("HH:mm");
    }

    /// <summary>
    /// 剩余秒数的时长，如 2:03:04:05（天:时:分:秒），不足一天时为 03:04:05；负数按0
    /// </summary>
    public static string TimeHowLong(int _seconds)
    {
        // For example, -5 becomes 0 and formats as 00:00:00; hours stay within 0 to 23 because
        // whole days are written in front.
        TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, _seconds));
        string hms = span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
        return span.Days > 0 ? span.Days + ":" + hms : hms;
    }
}
