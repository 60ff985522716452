/*
 * Drives the war college upgrade panel for the building selected at open. RefreshInfo runs on open
 * and on each OnHomeInfoEvent. It chooses which of the max, idle or upgrading panels to show, then
 * refreshes both the idle requirements and the countdown. The two buttons only send upgrade or
 * quick-finish requests for curinfo.ServerceId, and the panel redraws through the bound events. A
 * level-up success event of type 4 spawns an effect copy under effectPanel, and a repeating
 * TimeCount keeps the progress bar in step with the countdown.
 */
using UnityEngine;

public class WarCollegeUpLevSubWnd : SubWnd
{
    [Header("家园战争学院升级共用部分")]
    public UILabel bulidLevLab;
    public UILabel bulidNextLevLab;
    public UILabel desUnLockLab;

    [Header("家园战争学院升级空闲部分")]
    public GameObject idleStateObj;
    public UILabel needRulingHallLev;
    public UILabel needPlayerLev;
    public UILabel needChapterLev;
    public SingleCostItem leftItemPrefab;
    public SingleCostItem rightItemPrefab;
    public UIButton fastFinishBtn1;
    public UILabel fastFinishNumLab1;
    public UIButton upLevBtn;
    public UILabel upLevTimeLab;

    [Header("家园战争学院升级中部分")]
    public GameObject UpLevingObj;
    public UITimer timer;
    public UIProgressBar timerBar;
    public UIButton fastFinishBtn2;
    public UILabel fastFinishNumLab2;

    [Header("家园战争学院已达最高级别部分")]
    public GameObject maxObj;

    [Header("升级成功特效部分")]
    public GameObject effectPanel;
    public GameObject effectObj;
    /// <summary>
    /// Cached in OnOpen only. Refreshes and button clicks keep using this building even if the
    /// selection changes later.
    /// </summary>
    protected NewHomePlayInfo curinfo;
	// Use this for initialization
	void Awake () 
    {
        if (fastFinishBtn1 != null) 
        {
            // Both quick-finish buttons use the same handler and send the same request.
            UIEventListener.Get(fastFinishBtn1.gameObject).onClick = OnClickFastFinishUpLev;
        }

        if (upLevBtn != null) 
        {
            UIEventListener.Get(upLevBtn.gameObject).onClick = OnClickUpLev;
        }

        if (fastFinishBtn2 != null) 
        {
            UIEventListener.Get(fastFinishBtn2.gameObject).onClick = OnClickFastFinishUpLev;
        }

    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += RefreshInfo;
            GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent += OnPlayEffect;
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= RefreshInfo;
            GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent -= OnPlayEffect;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;
        RefreshInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void OnPlayEffect(int type)
    {
        if (type == 4)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(effectObj);
            obj.transform.parent = effectPanel.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(true);
        }
    }

    private void OnClickFastFinishUpLev(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeQuickUpLev(curinfo.ServerceId);
    }

    private void OnClickUpLev(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeUpLev(curinfo.ServerceId);
    }

    private void RefreshInfo()
    {
        if (curinfo == null)
            return;

        // With a config count of 10 and HomeLev 10, only maxObj shows. At HomeLev 5 with HomeState
        // 1, only UpLevingObj shows; with any other state, only idleStateObj shows.
        bool isMax = ConfigMng.Instance.GetHomeWarFareCollegeNum() == curinfo.HomeLev;

        if (maxObj != null)
        {
            maxObj.SetActive(isMax);
        }

        if (idleStateObj != null)
        {
            idleStateObj.SetActive(curinfo.HomeState != 1 && !isMax);
        }

        if (UpLevingObj != null)
        {
            UpLevingObj.SetActive(curinfo.HomeState == 1 && !isMax);
        }

        WarFareCollegeRef warField = curinfo.GetSingleHomeWarfareCollege(curinfo.HomeLev);
        // Both level rows are fetched even at max. The next-level label is set only when the
        // next row exists.
        WarFareCollegeRef next = curinfo.GetSingleHomeWarfareCollege(curinfo.HomeLev + 1);

        if (bulidLevLab != null) 
        {
            // Text 162 carries a #0# placeholder that is replaced with the level number.
            bulidLevLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(162).textReplace.Replace("#0#", curinfo.HomeLev.ToString());
        }

        if (bulidNextLevLab != null && next != null) 
        {
            bulidNextLevLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(162).textReplace.Replace("#0#", next.lev.ToString());
        }

        if (desUnLockLab != null) 
        {
            // Each | in the unlock description becomes a line break.
            desUnLockLab.text = warField.lock_des.Replace("|", "\n");
        }

        // Both sections are filled even when their panel is hidden.
        IdleStateInfo();
        UpLevInfo();
    }

    private void IdleStateInfo()
    {
        if (needRulingHallLev != null)
        {
            string color;
            // A requirement gets the first color tag when met (requirement no greater than the
            // current value) and the second otherwise. For example, a player requirement of 30 at
            // level 28 gets the second tag.
            if (curinfo.HomeLevLockHall <= GameCenter.newhomePlayMng.GetBuildingRuling().HomeLev)
                color = "[00FF5AFF]";
            else
                color = "[FF0000FF]";

            needRulingHallLev.text = color + curinfo.HomeLevLockHall.ToString();
        }

        if (needPlayerLev != null)
        {
            string color;
            if (curinfo.HomeLevLockPlayer <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
                color = "[00FF5AFF]";
            else
                color = "[FF0000FF]";

            needPlayerLev.text = color + curinfo.HomeLevLockPlayer.ToString();
        }

        if (needChapterLev != null)
        {
            string color;
            if (curinfo.HomeLevLockCheckpoint <= GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID)
                color = "[00FF5AFF]";
            else
                color = "[FF0000FF]";

            needChapterLev.text = color + curinfo.HomeLevLockCheckpoint.ToString();
        }

        if (upLevTimeLab != null)
        {
            upLevTimeLab.text = curinfo.HomeLevNeedTimeStr;
        }

        if (fastFinishNumLab1 != null)
        {
            fastFinishNumLab1.text = "X " + curinfo.NeedNum.ToString();
        }

        leftItemPrefab.SetData(new ItemValue(1, curinfo.HomeLevNeedCoin));

        rightItemPrefab.SetData(curinfo.HomeLevItems);
    }

    private void UpLevInfo()
    {
        if (fastFinishNumLab2 != null)
        {
            fastFinishNumLab2.text = "X " + curinfo.NeedNum.ToString();
        }

        if (timer != null)
        {
            // Remaining time is clamped at zero. RestUpgradeTime 1000 at CurTime 940 starts the
            // timer at 60; at CurTime 1010 it starts at 0.
            int time = curinfo.RestUpgradeTime >= GameCenter.mainPlayerMng.CurTime ? curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime : 0;
            // Cancelling first keeps a single repeating TimeCount no matter how often RefreshInfo
            // runs.
            CancelInvoke("TimeCount");
            timer.StartIntervalTimer(time);
            // Assigning rather than adding replaces the previous timeout handler on each refresh,
            // so one timeout sends one request.
            timer.onTimeOut = (GameObject x) =>
            {
                GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
            };

            // TimeCount runs immediately and then every second, even while the upgrading panel is
            // hidden.
            InvokeRepeating("TimeCount", 0, 1);
        }
    }

    private void TimeCount()
    {
        float curtimerMng = curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime;
        float need = curinfo.HomeLevNeedTime;

        if (timerBar != null)
        {
            // Fill is remaining over total: 60 left of 300 gives 0.2, so the bar empties as the
            // upgrade proceeds.
            timerBar.value = curtimerMng / need;
        }
    }
}
