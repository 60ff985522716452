/*
 * Fills one report row from a daily log entry with its name, a result icon, a result text
 * containing the honor change, and the entry's date.
 */
using UnityEngine;
using st.net.NetBase;
using System;
public class StrideArenaReportItem : MonoBehaviour
{
    public UILabel desLab;
    public UILabel resultDesLab;
    public UISprite headIcon;
    public UILabel timeLab;
    public void SetData(global_arena_daily_log _data)
    {
        if (desLab != null)
        {
            desLab.text = _data.name ;
        }
        if (headIcon != null && resultDesLab != null)
        {
            // Results 0 and 1 each pick their own sprite and text template, whose #0# placeholder
            // becomes honor_change. Any other result leaves the icon and text as they were.
            switch ((int)_data.result)
            {
                case 0:
                    headIcon.spriteName = "Pic_023";
                    resultDesLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(231).textReplace.Replace("#0#", _data.honor_change.ToString()); 
                    break;
                case 1:
                    headIcon.spriteName = "Pic_022";
                    resultDesLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(232).textReplace.Replace("#0#", _data.honor_change.ToString()); 
                    break;
            }
        }
        if(timeLab != null)
        {
            // time is read as seconds since the Unix epoch in UTC and converted to local time. The
            // date has no zero padding, so single-digit months and days show as one digit.
            System.DateTime _time = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds((double)_data.time).ToLocalTime();
            timeLab.text = _time.Year+"-"+_time.Month+"-"+_time.Day;
        }
    }
}
