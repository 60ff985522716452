/*
 * Guild red box window. On creation it asks the server for the red box timer and info. It redraws
 * through Refresh and RefreshInfo, which HandEvent binds to guildMng's timer and info events.
 * Refresh fills fixed red box slots from config and shows a countdown while RedBoxTimes is above
 * zero. RefreshInfo shows either an empty state or the current box's sender, diamonds and
 * remaining count.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildRedBoxWnd : GUIBase
{
    public GameObject clostBtn;
    public UITimer timers;
    public GameObject timerObj;
    public GameObject noneObj;
    public GameObject hasObj;
    public UILabel nowNum;
    public GameObject lastObj;
    public UISprite icon;
    public UILabel playerName;
    public UILabel diamond;
    private Dictionary<int, GuildRedBoxUI> allItems = new Dictionary<int, GuildRedBoxUI>();
    /// <summary>
    /// Fixed slots set in the scene; config id n uses slot n - 1.
    /// </summary>
    public GuildRedBoxUI[] prefab = new GuildRedBoxUI[3];


    void Awake() 
    {
        if (clostBtn != null)
        {
            UIEventListener.Get(clostBtn.gameObject).onClick = TryClose;
        }

        // These requests are sent once per instance, in Awake, not on every open.
        GameCenter.guildMng.C2S_RequestRedBoxTimes();
        GameCenter.guildMng.C2S_RequestRedBoxInfo();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate += Refresh;
            GameCenter.guildMng.OnGuildRedBoxInfoUpdate += RefreshInfo;
        }
        else
        {
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate -= Refresh;
            GameCenter.guildMng.OnGuildRedBoxInfoUpdate -= RefreshInfo;
        }
    }

    private void Refresh()
    {
        FDictionary dic = ConfigMng.Instance.GetGuildRedBoxRefTable();
        foreach (GuildRedBoxRef info in dic.Values)
        {
            if (!allItems.ContainsKey(info.id))
            {
                // Example: with three slots, id 2 fills prefab[1] and id 4 is skipped.
                if (info.id <= prefab.Length && prefab[info.id - 1] != null)
                {
                    prefab[info.id - 1].SetData(dic[info.id] as GuildRedBoxRef);
                    allItems.Add(info.id, prefab[info.id - 1]);
                }
                
            }
            else
            {
                allItems[info.id].SetData(dic[info.id] as GuildRedBoxRef);
                allItems[info.id].gameObject.SetActive(true);
            }
        }
        if (GameCenter.guildMng.RedBoxTimes > 0)
        {
            if (timerObj != null)
            {
                timerObj.SetActive(true);
            }
            if (timers != null)
            {
                timers.gameObject.SetActive(true);
                timers.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
                // The timer receives RedBoxTimes plus the whole seconds since startup; for
                // example, 300 at 1000.6 gives 1300.
                timers.StartTimer(GameCenter.guildMng.RedBoxTimes + (int)Time.realtimeSinceStartup);
                // On timeout the countdown hides and the timer value is requested again.
                timers.onTimeOut = (x) =>
                {
                    timers.gameObject.SetActive(false);
                    if (timerObj != null)
                    {
                        timerObj.SetActive(false);
                    }
                    GameCenter.guildMng.C2S_RequestRedBoxTimes();
                };
            }
        }
        else
        {
            if (timerObj != null)
            {
                timerObj.SetActive(false);
            }
            if (timers != null)
            {
                timers.gameObject.SetActive(false);
            }
        }
    }

    private void RefreshInfo()
    {
        // A HasUID of 0 shows noneObj alone; any other value shows hasObj with the details below.
        if (GameCenter.guildMng.HasUID == 0)
        {
            if (noneObj != null)
            {
                noneObj.SetActive(true);
            }
            if (hasObj != null)
            {
                hasObj.SetActive(false);
            }
        }
        else
        {
            if (noneObj != null)
            {
                noneObj.SetActive(false);
            }
            if (hasObj != null)
            {
                hasObj.SetActive(true);
            }
            // A rest count of 0 shows lastObj instead of the count.
            if (GameCenter.guildMng.HasRestRedCount == 0)
            {
                if (nowNum != null)
                {
                    nowNum.gameObject.SetActive(false);
                }
                if (lastObj != null)
                {
                    lastObj.SetActive(true);
                }
            }
            else
            {
                if (lastObj != null)
                {
                    lastObj.SetActive(false);
                }
                if (nowNum != null)
                {
                    nowNum.gameObject.SetActive(true);
                    // The denominator comes from the config entry matched by SendDiamond; for
                    // example, 3 left of a 10-box entry shows "3/10". If no entry matches, nowNum
                    // keeps its old text.
                    GuildRedBoxRef diamondRef = ConfigMng.Instance.GetGuildRedBoxDiamondRef(GameCenter.guildMng.SendDiamond);
                    if (diamondRef != null) 
                    {
                        nowNum.text = GameCenter.guildMng.HasRestRedCount + "/" + diamondRef.giveNumVal;
                    }
                }
            }
            if (playerName != null)
            {
                playerName.text = GameCenter.guildMng.Name;
            }
            if (diamond != null)
            {
                diamond.text = GameCenter.guildMng.SendDiamond.ToString();
            }
        }
    }
}
