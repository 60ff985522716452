/*
 * Shows the upgrade panel for a home farm: current and next-level warehouse, storage and
 * production figures with bars scaled against the top-level row, the requirements and costs for
 * starting an upgrade, and a countdown while an upgrade runs. OnOpen caches the selected info once
 * and calls RefreshInfo, which the home manager's info event also triggers. RefreshInfo picks
 * which view is active and then fills the common, idle and upgrading parts in that order. The
 * buttons only send requests; the resulting state arrives through the info event. UpLevInfo
 * restarts a UITimer and a once-per-second TimeCount loop, which read the same cached info.
 */
using UnityEngine;

public class FarmUpLevSubWnd : SubWnd
{
    [Header("家园农场升级共用部分")]
    public UILabel bulidLevLab;

    public UILabel bulidNextLevLab;

    public UIProgressBar curNumVlaue;

    public UIProgressBar nextNumVlaue;

    public UILabel wareHouseNumLab;

    public UIProgressBar curStorageVlaue;

    public UIProgressBar nextStorageVlaue;

    public UILabel storageNumLab;

    
    public UIProgressBar curSpeedVlaue;

    public UIProgressBar nextSpeedVlaue;

    public UILabel speedNumLab;

    [Header("家园农场升级空闲部分")]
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

    [Header("家园农场升级中部分")]
    public GameObject UpLevingObj;

    public UITimer timer;

    public UIProgressBar timerBar;

    public UIButton fastFinishBtn2;

    public UILabel fastFinishNumLab2;

    [Header("家园农场已达最高级别部分")]
    public GameObject maxObj;

    [Header("升级成功特效部分")]
    public GameObject effectPanel;

    public GameObject effectObj;

    /// <summary>
    /// Assigned only in OnOpen, so refreshes raised by events keep reading the object that was
    /// selected when the window opened.
    /// </summary>
    protected NewHomePlayInfo curinfo;

    /// <summary>
    /// The current, next and top-level rows are looked up again on every CommonPart call. The next
    /// row is null at the top level, which is why every "next" widget checks it.
    /// </summary>
    private FarmRef CurHomeHallData;

    private FarmRef NextHomeHallData;

    private FarmRef MaxHomeHallData;

    /// <summary>
    /// Both quick-finish buttons share one handler: the first sits in the idle view and the second
    /// in the upgrading view.
    /// </summary>
    void Awake()
    {
        if (fastFinishBtn1 != null)
        {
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

    /// <summary>
    /// Unbinding removes the same two handlers that binding added, so RefreshInfo and OnPlayEffect
    /// stop firing once the window unbinds.
    /// </summary>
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
        // Only type 3 plays anything. Each call adds a new copy of effectObj under effectPanel,
        // reset to unit scale and the panel's origin.
        if (type == 3)
        {
            var tmp = GameObject.Instantiate(effectObj);
            tmp.transform.parent = effectPanel.transform;
            tmp.transform.localScale = Vector3.one;
            tmp.transform.localPosition = Vector3.zero;
            tmp.SetActive(true);
        }
    }

    private void OnClickFastFinishUpLev(GameObject go)
    {
        // Sends the quick-finish request for this building. Nothing changes locally; the view
        // updates when the manager raises the info event.
        GameCenter.newhomePlayMng.C2S_AskHomeQuickUpLev(curinfo.ServerceId);
    }

    private void OnClickUpLev(GameObject go)
    {
        // Sends the upgrade request; the reply is shown through the info event, as with quick
        // finish.
        GameCenter.newhomePlayMng.C2S_AskHomeUpLev(curinfo.ServerceId);
    }

    /// <summary>
    /// isMax tests HomeLev against the farm count, the same one used for the max
    /// row below. HomeState 1 means an upgrade is in progress; at max level neither the idle nor
    /// the upgrading view is shown.
    /// </summary>
    private void RefreshInfo()
    {
        if (curinfo == null) return;

        bool isMax = ConfigMng.Instance.GetHomeFarmRefNum() == curinfo.HomeLev;


        if (maxObj != null)
        {
            maxObj.SetActive(isMax);
        }

        if (idleStateObj != null)
        {
            // The idle and upgrading views are never both active. At the top level both are hidden
            // and only maxObj shows.
            idleStateObj.SetActive(curinfo.HomeState != 1 && (!isMax));
        }

        if (UpLevingObj != null)
        {
            UpLevingObj.SetActive(curinfo.HomeState == 1 && (!isMax));
        }

        // All three fill methods run whichever view is visible, so widgets in hidden views are
        // also kept up to date.
        CommonPart();
        IdleStateInfo();
        UpLevInfo();
    }

    private void CommonPart()
    {
        CurHomeHallData = curinfo.GetSingleHomeFarm(curinfo.HomeLev);
        NextHomeHallData = curinfo.GetSingleHomeFarm(curinfo.HomeLev + 1);
        // The top-level row is keyed by the configured farm count, and it is the denominator for
        // every bar below.
        MaxHomeHallData = curinfo.GetSingleHomeFarm(ConfigMng.Instance.GetHomeFarmRefNum());

        if (bulidLevLab != null)
        {
            // Text template 162 has its "#0#" placeholder replaced by the level number.
            bulidLevLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(162).textReplace.Replace("#0#", curinfo.HomeLev.ToString());
        }

        if (bulidNextLevLab != null && NextHomeHallData != null)
        {
            bulidNextLevLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(162).textReplace.Replace("#0#", NextHomeHallData.lev.ToString());
        }

        if (curNumVlaue != null)
        {
            // Multiplying by 1f forces floating-point division when the fields are integers. For
            // example, 300 over a maximum of 1200 gives 0.25 rather than 0.
            curNumVlaue.value = CurHomeHallData.warehouse_num / (1f*MaxHomeHallData.warehouse_num);
        }

        if (nextNumVlaue != null && NextHomeHallData != null)
        {
            nextNumVlaue.value = NextHomeHallData.warehouse_num / (1f * MaxHomeHallData.warehouse_num);
        }

        if (wareHouseNumLab != null)
        {
            if (NextHomeHallData != null)
            {
                // Shows the current value plus the gain at the next level. For example, current
                // 300 and next 450 give "300+150". At the top level the gain is "+0".
                wareHouseNumLab.text = CurHomeHallData.warehouse_num + "+" + (NextHomeHallData.warehouse_num - CurHomeHallData.warehouse_num);
            }
            else
            {
                wareHouseNumLab.text = CurHomeHallData.warehouse_num + "+0";
            }
        }

        if(curStorageVlaue != null)
        {
            curStorageVlaue.value = CurHomeHallData.storage_num / (1f * MaxHomeHallData.storage_num);
        }

        if (nextStorageVlaue != null && NextHomeHallData != null)
        {
            nextStorageVlaue.value = NextHomeHallData.storage_num / (1f * MaxHomeHallData.storage_num);
        }

        if (storageNumLab != null)
        {
            if (NextHomeHallData != null)
            {
                storageNumLab.text = CurHomeHallData.storage_num + "+" + (NextHomeHallData.storage_num - CurHomeHallData.storage_num);
            }
            else
            {
                storageNumLab.text = CurHomeHallData.storage_num + "+0";
            }
        }
        
        if (curSpeedVlaue != null)
        {
            curSpeedVlaue.value = CurHomeHallData.production_rate / (1f * MaxHomeHallData.production_rate);
        }

        if (nextSpeedVlaue != null && NextHomeHallData != null)
        {
            nextSpeedVlaue.value = NextHomeHallData.production_rate / (1f * MaxHomeHallData.production_rate);
        }

        if (speedNumLab != null)
        {
            if (NextHomeHallData != null)
            {
                // Built the same way as the other labels, with "/h" appended. For example, 60 and
                // 80 give "60+20/h".
                speedNumLab.text = CurHomeHallData.production_rate + "+" + (NextHomeHallData.production_rate - CurHomeHallData.production_rate) + "/h";
            }
            else
            {
                speedNumLab.text = CurHomeHallData.production_rate + "+0" + "/h";
            }
        }
    }

    private void IdleStateInfo()
    {
        if (needRulingHallLev != null)
        {
            string tmpcolo = null;
            // A requirement counts as met when the required level is at most the ruling hall's
            // current level. Met and unmet requirements get different color tags in front of the
            // number.
            if (curinfo.HomeLevLockHall <= GameCenter.newhomePlayMng.GetBuildingRuling().HomeLev)
            {
                tmpcolo = "[00FF5AFF]";
            }
            else
            {
                tmpcolo = "[FF0000FF]";
            }
            needRulingHallLev.text = tmpcolo + curinfo.HomeLevLockHall.ToString();
        }

        if (needPlayerLev != null)
        {
            string tmpcolo = null;
            if (curinfo.HomeLevLockPlayer <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
            {
                tmpcolo = "[00FF5AFF]";
            }
            else
            {
                tmpcolo = "[FF0000FF]";
            }
            needPlayerLev.text = tmpcolo + curinfo.HomeLevLockPlayer.ToString();
        }

        if (needChapterLev != null)
        {
            string tmpcolo = null;
            // The checkpoint requirement is a plain numeric comparison with the player's
            // DungeonID.
            if (curinfo.HomeLevLockCheckpoint <= GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID)
            {
                tmpcolo = "[00FF5AFF]";
            }
            else
            {
                tmpcolo = "[FF0000FF]";
            }
            needChapterLev.text = tmpcolo + curinfo.HomeLevLockCheckpoint.ToString();
        }

        if (upLevTimeLab != null)
        {
            upLevTimeLab.text = curinfo.HomeLevNeedTimeStr;
        }

        if (fastFinishNumLab1 != null)
        {
            fastFinishNumLab1.text = "X " + curinfo.NeedNum;
        }

        // Unlike the labels above, both cost prefabs are used without a null check, so they must
        // be assigned. The left one shows the coin cost wrapped as ItemValue(1, cost).
        leftItemPrefab.SetData(new ItemValue(1, curinfo.HomeLevNeedCoin));
        rightItemPrefab.SetData(curinfo.HomeLevItems);
    }

    private void UpLevInfo()
    {
        if (fastFinishNumLab2 != null)
        {
            // Both quick-finish labels show the same NeedNum.
            fastFinishNumLab2.text = "X " + curinfo.NeedNum; 
        }

        if (timer != null)
        {
            // Remaining time is the end time minus now, clamped at zero. For example, end 1000 and
            // now 940 give 60; any moment past 1000 gives 0.
            int tmpTime = curinfo.RestUpgradeTime >= GameCenter.mainPlayerMng.CurTime ?
                curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime : 0;

            // Cancelling first keeps repeated refreshes from stacking several TimeCount loops.
            CancelInvoke("TimeCount");
            timer.StartIntervalTimer(tmpTime);
            timer.onTimeOut = (x) =>
            {
                // When the timer runs out, fresh info is requested. Its event calls RefreshInfo,
                // which switches out of the upgrading view.
                GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
            };
            // The first tick runs immediately, then one runs every second.
            InvokeRepeating("TimeCount", 0, 1);
        }
    }

    private void TimeCount()
    {
        // The bar shows remaining time divided by total upgrade time. For example, 60 left of 240
        // gives 0.25.
        float tmptimer = curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime;
        float maxTimer = curinfo.HomeLevNeedTime;
        if (timerBar != null)
        {
            timerBar.value = tmptimer / maxTimer;
        }
    }
}
