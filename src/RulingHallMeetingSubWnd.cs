/*
 * Drives the meeting page of a home's ruling hall. It shows the per-level reward preview, the
 * names of the players who joined, and one sub-panel chosen by curinfo.HomeState. RefreshMeetInfo
 * runs when the page opens and whenever newhomePlayMng raises OnHomeInfoEvent. Update and the
 * countdown time-outs send C2S_AskHomeInfoList requests for the hall owner. The invite button's
 * cooldown end is stored on the manager as curColdTime, so reopening the page restores the
 * remaining wait instead of starting a new one.
 */
using UnityEngine;
using System.Collections.Generic;
public class RulingHallMeetingSubWnd : SubWnd
{
    [Header("家园执政厅会议共用部分")]
    public ItemUI rewarditem;
    public GameObject unPlayerObj;
    public UIGrid membersPoint;
    public UILabel singlePlayerNameItem;
    public UILabel moneyLab;
    public UILabel peopleNum;

    [Header("家园执政厅议会建筑升级中部分")]
    public GameObject bulidUpLevPart;

    [Header("家园执政厅会议可以开始部分")]
    public GameObject canMeetPart;
    public UIButton canStartMeet;

    [Header("家园执政厅会议进行中部分")]
    public GameObject meetingPart;
    public UITimer timer;
    public UIProgressBar timeBar;
    public UIButton invitationAttendBtn;
    public UISpriteEx invitationicon;
    public UILabel meetDesLab;

    [Header("家园执政厅会议结束部分")]
    public GameObject getMeetRewardPart;
    public GameObject meetFinishedPart;
    public GameObject meetQuickedFinishedPart;
    public UIButton getMeetRewardBtn;
    public ItemUI totalRewardItem;

    [Header("家园执政厅会议冷却部分")]
    public GameObject meetingCDPart;
    public UITimer cdTimer;
    public UIProgressBar cdTimeBar;
    protected float time;

    protected NewHomePlayInfo curinfo;
    protected HomeHallOfPowerRef data;

    /// <summary>
    /// Seconds gathered since the last poll in Update.
    /// </summary>
    private float timecount;
    /// <summary>
    /// Pool of label clones made from singlePlayerNameItem and reused on every refresh. It only
    /// grows; surplus entries are hidden, not destroyed.
    /// </summary>
    protected List<UILabel> nameCollection = new List<UILabel>();
    /// <summary>
    /// Click handlers are bound once. Each null check lets a prefab leave out that button.
    /// </summary>
    void Awake()
    {
        if (canStartMeet != null)
        {
            UIEventListener.Get(canStartMeet.gameObject).onClick = OnClickStartMeet;
        }
        if (getMeetRewardBtn != null)
        {
            UIEventListener.Get(getMeetRewardBtn.gameObject).onClick = OnClickGetMeetReward;
        }
        if (invitationAttendBtn != null)
        {
            UIEventListener.Get(invitationAttendBtn.gameObject).onClick = OnClickInvitationAttend;
        }
    }

    /// <summary>
    /// With _bind true, RefreshMeetInfo is added to the manager's event; with false it is removed.
    /// The two branches must stay paired so no handler is left on the manager after the page
    /// closes.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += RefreshMeetInfo;
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= RefreshMeetInfo;
        }
    }

    /// <summary>
    /// Polls the shown hall owner's home info every 5 seconds while this page is active.
    /// </summary>
    void Update()
    {
        timecount += Time.deltaTime;
        if (timecount >= 5f)
        {
            // Subtracting 5 instead of resetting to zero keeps the overshoot, e.g. 5.02 becomes
            // 0.02, so polls stay close to 5 s apart. With no selected home, the main player's own
            // id is polled.
            timecount -= 5f;
            GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo != null ? curinfo.OwnId : GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The invite button always starts greyed and disabled, and is re-enabled only by
        // ActiveEnable.
        if (invitationicon != null)
        {
            invitationicon.IsGray = UISpriteEx.ColorGray.Gray;
            invitationicon.color = Color.white;
            
        }
        if (invitationAttendBtn != null)
        {
            invitationAttendBtn.isEnabled = false;
        }
        // Any pending re-enable is cancelled first, then one is scheduled for the rest of the
        // shared cooldown. curColdTime is an absolute Time.time stamp, e.g. stamp 130 at time 100
        // gives a 30 s wait; a past stamp gives a delay of zero or less.
        CancelInvoke("ActiveEnable");
        Invoke("ActiveEnable", GameCenter.newhomePlayMng.curColdTime - Time.time);
        // The home is read again on every open, so the page follows whichever home the manager
        // currently has selected.
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;
        RefreshMeetInfo();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// Sends the open-meeting request for the shown hall, with ServerceId cast to ulong.
    /// </summary>
    private void OnClickStartMeet(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeMeetOpen((ulong)curinfo.ServerceId);
    }
    private void OnClickGetMeetReward(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeMeetReward((ulong)curinfo.ServerceId);
    }
    /// <summary>
    /// Greys and locks the button, sends the invite, then records the cooldown end as now plus
    /// config parameter 1074's value. For example, value 60 at time 200 stores 260, which OnOpen
    /// later turns back into a delay.
    /// </summary>
    private void OnClickInvitationAttend(GameObject go)
    {
        if (invitationicon != null)
        {
            invitationicon.IsGray = UISpriteEx.ColorGray.Gray;
            invitationicon.color = Color.white;

        }
        if (invitationAttendBtn != null)
        {
            invitationAttendBtn.isEnabled = false;
        }
        GameCenter.newhomePlayMng.C2S_InvitationkPlayerTakeMeet();
        GameCenter.newhomePlayMng.curColdTime = ConfigMng.Instance.GetParaRef(1074).val + Time.time;
        Invoke("ActiveEnable", ConfigMng.Instance.GetParaRef(1074).val);
    }
    /// <summary>
    /// Unlocks and un-greys the invite button. CancelInvoke drops any other queued ActiveEnable
    /// call, e.g. one from OnOpen and one from a click.
    /// </summary>
    private void ActiveEnable() 
    {
        if (invitationAttendBtn != null)
        {
            invitationAttendBtn.isEnabled = true;
        }
        if (invitationicon != null)
        {
            invitationicon.IsGray = UISpriteEx.ColorGray.normal;
        }
        CancelInvoke("ActiveEnable");
    }

    private void RefreshMeetInfo()
    {
        if (curinfo == null)
            return;
        if (rewarditem != null)
        {
            // data is the hall config row for the current level. The money label and the total
            // reward below reuse it.
            data = curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev);
            rewarditem.FillInfo(new EquipmentInfo(data.basics_reward.eid, data.basics_reward.count, EquipmentBelongTo.PREVIEW));
        }
        if (moneyLab != null)
        {
            // Bonus = participants × per-person reward count, e.g. 3 × 20 = 60.
            moneyLab.text = (curinfo.MeetTakeNum * data.add_reward.count).ToString();
        }
        if (peopleNum != null)
        {
            peopleNum.text = curinfo.MeetTakeNum.ToString();
        }
        if (meetDesLab != null)
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(166);
            // The text template's "#0#" placeholder is filled with the current level's add_num.
            meetDesLab.text = textRef.textReplace.Replace("#0#", curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev).add_num.ToString());
        }

        // Every pooled label is hidden first, so labels left over from an earlier, longer list
        // stay hidden.
        for (int i = 0; i < nameCollection.Count; i++)
        {
            nameCollection[i].gameObject.SetActive(false);
        }
        if (unPlayerObj != null)
        {
            unPlayerObj.SetActive(curinfo.FriendList.Count<=0);
        }
        for (int i = 0; i < curinfo.FriendList.Count; i++)
        {
            // Labels are cloned only when the pool is short. For example, with 2 pooled and 4
            // friends, indexes 0 and 1 are reused and 2 and 3 are cloned.
            if (nameCollection.Count <= i)
            {
                GameObject obj = UnityEngine.Object.Instantiate(singlePlayerNameItem.gameObject) as GameObject;
                UILabel lab = obj.GetComponent<UILabel>();
                obj.transform.parent = membersPoint.transform;
                // Scale is reset after reparenting so the clone is not left at a scale inherited
                // from the move.
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                lab.text = curinfo.FriendList[i].name;
                nameCollection.Add(lab);
            }
            else
            {
                nameCollection[i].gameObject.SetActive(true);
                nameCollection[i].text = curinfo.FriendList[i].name;
            }
        }
        if (membersPoint != null)
        {
            // The grid is re-laid out after the label activations change.
            membersPoint.Reposition();
        }
        if (canMeetPart != null)
        {
            // Panels are picked by HomeState: 0 can start, 1 building upgrading, 2 meeting under
            // way, 3 reward ready, 4 cooldown.
            canMeetPart.SetActive(curinfo.HomeState == 0);
        }
        if (bulidUpLevPart != null)
        {
            bulidUpLevPart.SetActive(curinfo.HomeState == 1);
        }
        if (meetingPart != null)
        {
            meetingPart.SetActive(curinfo.HomeState == 2);
        }
        if (getMeetRewardPart != null)
        {
            getMeetRewardPart.SetActive(curinfo.HomeState == 3);
        }
        if (curinfo.HomeState == 3 && totalRewardItem != null && data != null)
        {
            // Total reward = basic count + participants × per-person count, e.g. 100 + 3 × 20 =
            // 160.
            totalRewardItem.FillInfo(new EquipmentInfo(data.basics_reward.eid, data.basics_reward.count + curinfo.MeetTakeNum * data.add_reward.count, EquipmentBelongTo.PREVIEW));
        }
        // True when the joined count equals the level's add_num. meetQuickedFinishedPart is shown
        // in that case, and meetFinishedPart when the counts differ.
        bool meetFinished = curinfo.FriendList.Count == curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev).add_num;

        if (meetFinishedPart != null)
        {
            meetFinishedPart.SetActive(!meetFinished);
        }
        if (meetQuickedFinishedPart != null)
        {
            meetQuickedFinishedPart.SetActive(meetFinished);
        }

        if (meetingCDPart != null)
        {
            meetingCDPart.SetActive(curinfo.HomeState == 4);
        }
        if (timer != null)
        {
            // The old repeating Meeting call is cancelled before a new one starts. Otherwise each
            // refresh would stack another per-second update.
            CancelInvoke("Meeting");
            // Remaining seconds are clamped at zero, e.g. end 1000 and now 940 give 60, while end
            // 900 gives 0.
            int delayTime = (curinfo.WorkEndTime >= GameCenter.mainPlayerMng.CurTime) ? curinfo.WorkEndTime - GameCenter.mainPlayerMng.CurTime : 0;
            timer.StartIntervalTimer(delayTime);
            timer.onTimeOut = (g) =>
            {
                GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
            };
            // Meeting runs at once and then every second.
            InvokeRepeating("Meeting", 0,1);
        }
        if (cdTimer != null)
        {
            CancelInvoke("MeetingCD");
            int cdTime = (curinfo.RestEndTime >= GameCenter.mainPlayerMng.CurTime) ? curinfo.RestEndTime - GameCenter.mainPlayerMng.CurTime : 0;
            cdTimer.StartIntervalTimer(cdTime);
            cdTimer.onTimeOut = (g) =>
            {
                GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
            };
            InvokeRepeating("MeetingCD", 0,1);
        }
    }

    /// <summary>
    /// Bar = remaining seconds / meet_time for the current level, e.g. 60 / 300 = 0.2.
    /// </summary>
    private void Meeting()
    {
        float lastTime = curinfo.WorkEndTime - GameCenter.mainPlayerMng.CurTime;
        float totalTime = curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev).meet_time;
        if(timeBar != null)
        {
            timeBar.value = lastTime / totalTime;
        }
    }
    /// <summary>
    /// Same as Meeting, but for the cooldown: remaining time to RestEndTime over cd_time, e.g. 45 /
    /// 90 = 0.5.
    /// </summary>
    private void MeetingCD()
    {
        float lastTime = curinfo.RestEndTime - GameCenter.mainPlayerMng.CurTime;
        float totalTime = curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev).cd_time;
        if (cdTimeBar != null)
        {
            cdTimeBar.value = lastTime / totalTime;
        }
    }
}
