/*
 * Drives the ruling hall's entry on the home screen. Each refresh for its own building type shows
 * or hides the reward, meeting, open-meeting and upgrade widgets, based on the building state and
 * whether the viewed home is the player's own. Each refresh also restarts one-second progress
 * updates for the upgrade and meeting countdowns. Clicks either claim the meeting reward or store
 * the current info on the manager and open the ruling hall's operation sub-window. While enabled,
 * the item listens for upgrade success and spawns an effect for type 1.
 */
using UnityEngine;

public class HomeRulingEnterItem : HomeEnterBaseItem
{
    [Header("执政厅独立部分")]
    public GameObject meetFinished;
    public GameObject meetingObj;
    public UIProgressBar meetingtimeSlider;
    public UITimer meetingtimeCount;
    public GameObject canOpenMeet;

    [Header("升级成功特效部分")]
    public GameObject effectPanel;
    public GameObject effectObj;
    public HomeRulingEnterItem() { }

    /// <summary>
    /// Init from the base class runs before the click wiring; meetingObj and canOpenMeet share one
    /// handler, so both open the same sub-window.
    /// </summary>
    void Awake()
    {
        Init();
        if (meetFinished != null)
        {
            UIEventListener.Get(meetFinished.gameObject).onClick = OnClickGetMeetReward;
        }
        if (meetingObj != null)
        {
            UIEventListener.Get(meetingObj.gameObject).onClick = OnOpenMeetingSubWnd;
        }
        if (canOpenMeet != null)
        {
            UIEventListener.Get(canOpenMeet.gameObject).onClick = OnOpenMeetingSubWnd;
        }
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled item stays unregistered and receives
        // no upgrade events.
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent += OnPlayEffect;
    }

    void OnDisable()
    {
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent -= OnPlayEffect;
    }

    void OnPlayEffect(int type)
    {
        // Only type 1 belongs to this building; each matching event instantiates a fresh copy of
        // effectObj under effectPanel, at unit scale and the panel's origin.
        if (type == 1)
        {
            var effect = UnityEngine.Object.Instantiate(effectObj);
            effect.transform.parent = effectPanel.transform;
            effect.transform.localScale = Vector3.one;
            effect.transform.localPosition = Vector3.zero;
            effect.SetActive(true);
        }
    }

    public override void SetData(HomeBuildingUnlockRef _data)
    {
        base.SetData(_data);
    }

    public override void RefreshData(NewHomePlayInfo _data)
    {
        // Data for other building types is ignored; curinfo must be assigned before
        // NewBtnStateSet, which reads it throughout.
        if (_data == null||homeFunctionType != _data.HomeBuildingType)
        {
            return;
        }
        this.curinfo = _data;
        NewBtnStateSet();
        base.RefreshData(_data);
    }

    /// <summary>
    /// 按钮状态管理器
    /// </summary>
    void NewBtnStateSet()
    {
        // isMeMine gates every widget except upLevObj, which depends only on the red-point flag
        // and the OK state.
        bool isMeMine = GameCenter.newhomePlayMng.IsPlayerMySelf;
        bool hasStudy = curinfo.BuildRedPointIsShow;
        if (meetFinished != null)
        {
            meetFinished.SetActive(isMeMine && curinfo.HomeState == HomeStudyState.MeetOk);
        }
        if (upLevingObj != null)
        {
            upLevingObj.gameObject.SetActive(isMeMine && curinfo.HomeState == HomeStudyState.UpLeving);
            // Cancelling first keeps repeated refreshes from stacking several repeating calls; the
            // countdown restarts even while the widget is hidden, and remaining time clamps at
            // zero, so end 1000 with now 1010 gives 0, not -10.
            CancelInvoke("UpLevTimeCount");
            var iRestUpLevTime = curinfo.RestUpgradeTime>= GameCenter.mainPlayerMng.CurTime ? curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime:0;
            timeCount.StartIntervalTimer(iRestUpLevTime);
            InvokeRepeating("UpLevTimeCount", 0, 1);
        }
        if (meetingObj != null)
        {
            meetingObj.gameObject.SetActive(isMeMine && curinfo.HomeState == HomeStudyState.MeetIng);
            CancelInvoke("MeetingTimeCount");
            // Same clamp and restart as the upgrade countdown, using the meeting end time.
            var iRestMeetTime = curinfo.WorkEndTime >= GameCenter.mainPlayerMng.CurTime ? curinfo.WorkEndTime - GameCenter.mainPlayerMng.CurTime:0;
            meetingtimeCount.StartIntervalTimer(iRestMeetTime);
            InvokeRepeating("MeetingTimeCount", 0, 1);
        }
        if (upLevObj != null)
        {
            upLevObj.gameObject.SetActive(hasStudy && (curinfo.HomeState != HomeStudyState.UpLeving) && curinfo.HomeState == HomeStudyState.OK);
        }
        if (canOpenMeet != null)
        {
            canOpenMeet.SetActive(isMeMine && curinfo.HomeState == HomeStudyState.Ok_BuildNoWork);
        }
     }

    /// <summary>
    /// 升级倒计时
    /// </summary>
    void UpLevTimeCount()
    {
        // The slider shows the fraction still remaining, so 60 s left of a 120 s upgrade gives
        // 0.5, falling toward 0 each second.
        var timeCost =(float) (curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime);
        var totolCost = (float)curinfo.HomeLevNeedTime;
        if (timeSlider != null)
        {
            timeSlider.value = timeCost / totolCost;
        }
    }

    /// <summary>
    /// 议事的时间计数
    /// </summary>
    void MeetingTimeCount()
    {
        var timeCost = (float)(curinfo.WorkEndTime - GameCenter.mainPlayerMng.CurTime);
        // The full meeting length comes from the hall-of-power entry for the current level, so the
        // bar reads remaining time over that length.
        var totolCost = (float)curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev).meet_time;
        if (meetingtimeSlider != null)
        {
            meetingtimeSlider.value = timeCost / totolCost;
        }
    }

    void OnClickGetMeetReward(GameObject go)
    {
        // Requests the meeting reward for this building by its server id, cast to ulong.
        GameCenter.newhomePlayMng.C2S_AskHomeMeetReward((ulong)curinfo.ServerceId);
    }

    /// <summary>
    /// 打开子界面
    /// </summary>
    /// <param name="go"></param>
    void OnOpenMeetingSubWnd(GameObject go)
    {
        // Stored before switching so the selected building is in place when the operation
        // sub-window opens.
        GameCenter.newhomePlayMng.GetCurSelectInfo = curinfo;
        GameCenter.uIMng.SwitchToUI(GUIType.RULINGHALL, SubGUIType.OPERATION, GUIType.NONE);
    }
}
