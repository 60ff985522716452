/*
 * Fills one arena battle record row: opponent name, a result icon, the rank change or a marker
 * object, and the time of day from a Unix timestamp.
 */
using System;
using UnityEngine;
using st.net.NetBase;


public class ReportItem : MonoBehaviour
{
    public UILabel desLab;
    public UISprite icon;//成功失败图标
    public UILabel resultDesLab;
    public GameObject yesObj;
    public UILabel timeLab;

    public void SetData(arena_record _data)
    {
        if (desLab != null) desLab.text = _data.chall_name;
        // Sort value 2 shows the rank change with one icon. Every other value shows yesObj and the
        // other icon instead.
        if (_data.sort == 2)
        {
            if (yesObj != null) yesObj.SetActive(false);
            if (resultDesLab != null)
            {
                resultDesLab.text = _data.chg_rank.ToString();
                resultDesLab.gameObject.SetActive(true);
            }
            if (icon != null) icon.spriteName = "Pic_022";
        }
        else
        {
            if (yesObj != null) yesObj.SetActive(true);
            if (resultDesLab != null) resultDesLab.gameObject.SetActive(false);
            if (icon != null) icon.spriteName = "Pic_023";
        }
        if (timeLab != null)
        {
            // time is seconds since the Unix epoch taken as UTC, then converted to local time.
            // Parts are not zero-padded, so 9:05:07 shows as "9:5:7".
            DateTime timePoint = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_data.time).ToLocalTime();
            timeLab.text = timePoint.Hour + ":" + timePoint.Minute + ":" + timePoint.Second;
        }
    }
}
