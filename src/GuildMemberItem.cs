/*
 * Fills one row of a guild member list from a GuildMemberData: name, level, head icon and frame,
 * VIP level, a badge for the member's rank, and either an online marker or how long ago the member
 * was last seen. SetDate first hides every badge and time object, so a reused row shows only what
 * the new data needs. It then turns the needed ones back on. Rows are cloned from a template
 * instance through CreateNew and filled afterwards.
 */
using UnityEngine;

public class GuildMemberItem : MonoBehaviour
{
    #region Public UI
    public UISpriteEx onlineCheck;
    public UILabel memberName;
    public UILabel memberLv;
    public UILabel vipLev;
    public UISprite memberIcon;
    public UISprite frameIcon;
    public UILabel hoursLab;
    public UILabel daysLab;
    public GameObject onlineObj;
    public GameObject hoursObj;
    public GameObject daysObj;
    public GameObject chairmanObj;
    public GameObject normalMemberObj;
    public GameObject vicechairmanObj;
    public UIToggle memberTog;
    #endregion
   
    #region Public Functions
    public void SetDate(GuildMemberData data,System.Action<GuildMemberData> _callback)
    {
        SetAllFalse();

        if (memberTog != null)
        {
            // The toggle's collider is turned off on the row whose memberID equals the main
            // player's ServerInstanceID, so the player's own row cannot be clicked; every other
            // row gets it turned back on.
            memberTog.GetComponent<BoxCollider>().enabled = (data.memberID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
        }

        if (memberName != null)
        {
            memberName.text = "[b]" + data.memberName;
        }

        if (memberLv != null)
        {
            memberLv.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace + data.memberLv;
        }

        if (memberIcon != null)
        {
            memberIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(data.headIconId).iconName;
        }

        if (frameIcon != null)
        {
            frameIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(data.headIconId).frameIcon;
        }

        if (vipLev != null)
        {
            vipLev.text = data.memberVipLev.ToString();
        }

        // Exactly one rank badge is shown; a position outside these three cases leaves all three
        // hidden from SetAllFalse.
        switch (data.memberPosition)
        {
            case GuildMemPosition.MEMBER:
                normalMemberObj.SetActive(true);
                break;
            case GuildMemPosition.CHAIRMAN:
                chairmanObj.SetActive(true);
                break;
            case GuildMemPosition.VICECHAIRMAN:
                vicechairmanObj.SetActive(true);
                break;
        }
   
        if (onlineCheck != null)
        {
            onlineCheck.IsGray = data.isOnline ? UISpriteEx.ColorGray.BLACK : UISpriteEx.ColorGray.GRAY;
        }

        if (data.isOnline)
        {
            onlineObj.SetActive(true); 
        }
        else
        {
            // Offline members show whole hours while under 24, never less than 1, so 0 or a
            // negative value (a recentTime ahead of now) shows 1. Otherwise they show whole days,
            // e.g. 50 hours gives FloorToInt(50 / 24f) = 2.
            int lastTime = LastTime(data.recentTime);
            if (lastTime < 24)
            {
                if (lastTime <= 0)
                {
                    lastTime = 1;
                }
                hoursObj.SetActive(true);
                hoursLab.text = "[b]" + lastTime.ToString();
            }
            else
            {
                daysObj.SetActive(true);
                daysLab.text = "[b]" + Mathf.FloorToInt(lastTime / 24f).ToString();
            }
        }

        if(memberTog!=null)
        {
            // onClick is assigned, not added to, so refilling a reused row replaces the earlier
            // handler and the data it captured.
            UIEventListener.Get(memberTog.gameObject).onClick = (GameObject x) => {
                if (_callback != null)
                {
                    _callback(data);
                }
            };
        }
    }

    /// <summary>
    /// Treats _time as seconds since 1970-01-01 and adds _time * 10,000,000 ticks to that epoch
    /// after converting it to local time. It returns the hours from then to now, truncated toward
    /// zero; e.g. a time 90 minutes ago gives 1.
    /// </summary>
    protected int LastTime(int _time)
    {
        var utcNow = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long timeStrap = utcNow.Ticks + _time * 10000000L;
        System.DateTime newTime = new System.DateTime(timeStrap);
        System.TimeSpan ts = System.DateTime.Now.Subtract(newTime);
        return (int)ts.TotalHours;
    }

    public GuildMemberItem CreateNew(Transform _parent)
    {
        // Clones this object, so the template's current state is copied into the new row; the
        // clone is parented, reset to zero local position and unit scale, activated, and given a
        // GuildMemberItem if it has none.
        GameObject go = GameObject.Instantiate(gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        GuildMemberItem item = go.GetComponent<GuildMemberItem>();
        if (item == null)
            item = go.AddComponent<GuildMemberItem>();
        return item;
    }

    #endregion

    #region Private Functions
    private void SetAllFalse()
    {
        onlineObj.SetActive(false);
        hoursObj.SetActive(false);
        daysObj.SetActive(false);
        normalMemberObj.SetActive(false);
        chairmanObj.SetActive(false);
        vicechairmanObj.SetActive(false);
    }
    #endregion
}
