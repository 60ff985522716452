using System;
using UnityEngine;

/// <summary>
/// A countdown shown on the label of its object. It ends at a time on the realtimeSinceStartup
/// clock; when it gets there it shows zero, stops and calls onTimeOut with its object.
/// </summary>
public class UITimer : MonoBehaviour
{
    public enum TimeShowMode
    {
        /// <summary>
        /// 01:05:09
        /// </summary>
        Clock,
        /// <summary>
        /// 1小时05分09秒
        /// </summary>
        ChineseForHour,
    }

    public TimeShowMode timeShowMode = TimeShowMode.Clock;
    public Action<GameObject> onTimeOut;

    private UILabel label;
    private float endTime;
    private bool running = false;

    /// <summary>
    /// Counts down the given number of seconds from now. 0 or less stops the timer at zero without
    /// calling onTimeOut.
    /// </summary>
    public void StartIntervalTimer(int seconds)
    {
        StartAt(Time.realtimeSinceStartup + seconds, seconds > 0);
    }

    public void StartIntervalTimer(uint seconds)
    {
        StartIntervalTimer((int)Math.Min(seconds, (uint)int.MaxValue));
    }

    /// <summary>
    /// Counts down to endTime, a time on the realtimeSinceStartup clock.
    /// </summary>
    public void StartTimer(int endTime)
    {
        StartAt(endTime, endTime > Time.realtimeSinceStartup);
    }

    private void StartAt(float end, bool run)
    {
        endTime = end;
        running = run;
        ShowTime(run ? end - Time.realtimeSinceStartup : 0f);
    }

    private void Update()
    {
        if (!running)
        {
            return;
        }
        float left = endTime - Time.realtimeSinceStartup;
        if (left > 0f)
        {
            ShowTime(left);
            return;
        }
        running = false;
        ShowTime(0f);
        if (onTimeOut != null)
        {
            onTimeOut(gameObject);
        }
    }

    private void ShowTime(float seconds)
    {
        if (label == null)
        {
            label = GetComponent<UILabel>();
            if (label == null)
            {
                return;
            }
        }
        int total = Mathf.CeilToInt(seconds);
        int hours = total / 3600;
        int minutes = total / 60 % 60;
        int secs = total % 60;
        label.text = timeShowMode == TimeShowMode.ChineseForHour
            ? string.Format("{0}小时{1:D2}分{2:D2}秒", hours, minutes, secs)
            : string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, secs);
    }
}
