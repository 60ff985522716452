/*
 * Shows the upgrade panel for the selected home building. It shows one of three state panels
 * (idle, upgrading or max level), the current-versus-next stats, the upgrade requirements and
 * costs, and a countdown while upgrading. OnOpen captures the selected building info from the home
 * manager, and every later refresh, including those fired by the manager's home info event,
 * redraws from that captured object. RefreshInfo picks the visible panel, then runs the shared,
 * idle and upgrading fills in that order. Buttons send upgrade or quick-finish requests for the
 * captured building's server id, and an upgrade-success event of type 2 spawns a new effect
 * instance.
 */
using UnityEngine;

public class GoldMineFieldUpLevSubWnd : SubWnd
{
    [Header("家园金矿场升级共用部分")]
    public UILabel bulidLevLab;//建筑等级
    public UILabel bulidNextLevLab;//建筑下等级
    public UIProgressBar curNumVlaue;//当前产量进度条
    public UIProgressBar nextNumVlaue;//下级产量增加进度条
    public UILabel wareHouseNumLab;//仓库数量
    public UIProgressBar curStorageVlaue;//当前仓库进度条
    public UIProgressBar nextStorageVlaue;//下级仓库增加进度条
    public UILabel storageNumLab;//存储数量
    public UIProgressBar curSpeedVlaue;//当前速度进度条
    public UIProgressBar nextSpeedVlaue;//下级速度增加进度条
    public UILabel speedNumLab;//产出速度

    [Header("家园金矿场升级空闲部分")]
    public GameObject idleStateObj;//空闲状态物体
    public UILabel needRulingHallLev;//升级所需统治大厅等级
    public UILabel needPlayerLev;//升级所需玩家等级
    public UILabel needChapterLev;//升级所需章节等级

    public SingleCostItem leftItemPrefab;
    public SingleCostItem rightItemPrefab;

    public UIButton fastFinishBtn1;//快速升级
    public UILabel fastFinishNumLab1;
    public UIButton upLevBtn;//升级
    public UILabel upLevTimeLab;//升级所需时间

    [Header("家园金矿场升级中部分")]
    public GameObject UpLevingObj;//升级状态物体
    public UITimer timer;
    public UIProgressBar timerBar;
    public UIButton fastFinishBtn2;//快速完成按钮
    public UILabel fastFinishNumLab2;//快速完成按钮消耗数量

    [Header("家园金矿场已达最高级别部分")]
    public GameObject maxObj;//已达最高等级物体

    [Header("升级成功特效部分")]
    public GameObject effectPanel;
    public GameObject effectObj;

    /// <summary>
    /// Set only in OnOpen, and every refresh and button request reads it, so the panel keeps
    /// showing the building that was selected when it opened.
    /// </summary>
    protected NewHomePlayInfo curinfo;//升级数据

    /// <summary>
    /// CommonPart fills these from the current level, the next level and the level equal to the
    /// table count. Next is null past the last row, and the Max row is the denominator for every
    /// progress bar.
    /// </summary>
    private GoldFieldRef CurHomeGoldMine;
    private GoldFieldRef NextHomeGoldMine;
    private GoldFieldRef MaxHomeGoldMine;

    void Awake()
    {
        // Both quick-finish buttons share one handler because the idle and upgrading panels send
        // the same request.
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

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Subscribes on bind and removes the same handlers on unbind, so an open/close cycle
        // leaves no extra listener behind.
        if (_bind)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += RefreshInfo;//家园信息刷新事件
            GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent += OnPlayEffect;//家园升级成功事件
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= RefreshInfo;//家园信息刷新事件
            GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent -= OnPlayEffect;//家园升级成功事件
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Must be read before RefreshInfo, which returns without drawing while curinfo is null.
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;
        RefreshInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();

    }

    private void OnPlayEffect(int type)
    {
        // Only type 2 triggers the effect here. Each spawn is a new instance parented under
        // effectPanel with unit scale and zero offset, so it appears centered in that panel.
        if (type == 2)
        {
            GameObject newEffect = GameObject.Instantiate(effectObj) as GameObject;
            newEffect.transform.parent = effectPanel.transform;
            newEffect.transform.localScale = Vector3.one;
            newEffect.transform.localPosition = Vector3.zero;
            newEffect.SetActive(true);
        }
    }

    #region 事件相关
    //快速完成升级建造
    private void OnClickFastFinishUpLev(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeQuickUpLev(curinfo.ServerceId);
    }
    //升级建造
    private void OnClickUpLev(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeUpLev(curinfo.ServerceId);
    }
    #endregion

    #region 界面刷新

    //刷新信息
    private void RefreshInfo()
    {
        if (curinfo == null)
        {
            return;
        }
        // Max level is judged against the gold mine table count; when
        // equal, both the idle and upgrading panels are hidden.
        bool isMaxLev = ConfigMng.Instance.GetHomeGoldMineFieldRefNum() == curinfo.HomeLev;
        // Example: with a 10-row table and HomeLev 10 only maxObj shows. At HomeLev 4 with
        // HomeState 1 only the upgrading panel shows; with any other state the idle panel shows.
        if (maxObj != null)
        {
            maxObj.SetActive(isMaxLev);
        }
        if (idleStateObj != null)
        {
            idleStateObj.SetActive(curinfo.HomeState != 1 && !isMaxLev);
        }
        if (UpLevingObj != null)
        {
            UpLevingObj.SetActive(curinfo.HomeState == 1 && !isMaxLev);
        }
        // The three fills run whichever panel is visible, so hidden widgets are still updated.
        CommonPart();
        IdleStateInfo();
        UpLevInfo();
    }

    //公共部分
    private void CommonPart()
    {
        CurHomeGoldMine = curinfo.GetSingleHomeGoldMineField(curinfo.HomeLev);
        NextHomeGoldMine = curinfo.GetSingleHomeGoldMineField(curinfo.HomeLev + 1);
        MaxHomeGoldMine = curinfo.GetSingleHomeGoldMineField(ConfigMng.Instance.GetHomeGoldMineFieldRefNum());

        if (bulidLevLab != null)
        {
            // Text config 162 supplies a template whose "#0#" token is replaced with the level
            // number.
            bulidLevLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(162).textReplace.Replace("#0#",curinfo.HomeLev.ToString());
        }
        if (bulidNextLevLab != null && NextHomeGoldMine != null)
        {
            bulidNextLevLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(162).textReplace.Replace("#0#", NextHomeGoldMine.lev.ToString());
        }
        if (curNumVlaue != null)
        {
            // Each bar shows the level's value as a fraction of the top level's value, e.g.
            // warehouse 500 against a maximum of 2000 gives 0.25. The 1.0f factor forces float
            // division so the integer values don't truncate to 0.
            curNumVlaue.value = CurHomeGoldMine.warehouse_num / (1.0f * MaxHomeGoldMine.warehouse_num);
        }
        if (nextNumVlaue != null && NextHomeGoldMine != null)
        {
            nextNumVlaue.value = NextHomeGoldMine.warehouse_num / (1.0f * MaxHomeGoldMine.warehouse_num);
        }
        if (wareHouseNumLab != null)
        {
            // The label reads current value plus the next level's gain, e.g. 500 now and 800 next
            // gives "500+300". At the top level there is no next row, so the gain is shown as 0.
            if (NextHomeGoldMine != null)
            {
                wareHouseNumLab.text = CurHomeGoldMine.warehouse_num + "+" + (NextHomeGoldMine.warehouse_num - CurHomeGoldMine.warehouse_num);
            }
            else
            {
                wareHouseNumLab.text = CurHomeGoldMine.warehouse_num + "+" + 0;
            }
        }
        if (curStorageVlaue != null)
        {
            curStorageVlaue.value = CurHomeGoldMine.storage_num / (1.0f * MaxHomeGoldMine.storage_num);
        }
        if (nextStorageVlaue != null && NextHomeGoldMine != null)
        {
            nextStorageVlaue.value = NextHomeGoldMine.storage_num / (1.0f * MaxHomeGoldMine.storage_num);
        }
        if (storageNumLab != null)
        {
            if (NextHomeGoldMine != null)
            {
                storageNumLab.text = CurHomeGoldMine.storage_num + "+" + (NextHomeGoldMine.storage_num - CurHomeGoldMine.storage_num); 
            }
            else
            {
                storageNumLab.text = CurHomeGoldMine.storage_num + "+" + 0;
            }
        }
        if (curSpeedVlaue != null)
        {
            curSpeedVlaue.value = CurHomeGoldMine.production_rate / (1.0f * MaxHomeGoldMine.production_rate);
        }
        if (nextSpeedVlaue != null && NextHomeGoldMine != null)
        {
            nextSpeedVlaue.value = NextHomeGoldMine.production_rate / (1.0f * MaxHomeGoldMine.production_rate);
        }
        if (speedNumLab != null)
        {
            if (NextHomeGoldMine != null)
            {
                // Same current-plus-gain layout as the other labels, with "/h" appended to the
                // rate.
                speedNumLab.text = CurHomeGoldMine.production_rate + "+" + (NextHomeGoldMine.production_rate - CurHomeGoldMine.production_rate) + "/h";
            }
            else
            {
                speedNumLab.text = CurHomeGoldMine.production_rate + "+" + 0 + "/h"; 
            }
        }
    }
    //空闲状态相关
    private void IdleStateInfo()
    {
        if (needRulingHallLev != null)
        {
            string color = null;
            // Each requirement is compared with the live value: ruling hall level, player level or
            // DungeonID. It is prefixed with one color tag when the live value reaches it and with
            // the other while the requirement is still higher.
            if (curinfo.HomeLevLockHall <= GameCenter.newhomePlayMng.GetBuildingRuling().HomeLev)
            {
                color = "[00FF5AFF]";
            }
            else
            {
                color = "[FF0000FF]";
            }
            needRulingHallLev.text = color + curinfo.HomeLevLockHall.ToString();
        }
        if (needPlayerLev != null)
        {
            string color = null;
            if (curinfo.HomeLevLockPlayer <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
            {
                color = "[00FF5AFF]";
            }
            else
            {
                color = "[FF0000FF]";
            }
            needPlayerLev.text = color + curinfo.HomeLevLockPlayer.ToString();
        }
        if (needChapterLev != null)
        {
            string color = null;
            if (curinfo.HomeLevLockCheckpoint <= GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID)
            {
                color = "[00FF5AFF]";
            }
            else
            {
                color = "[FF0000FF]";
            }
            needChapterLev.text = color + curinfo.HomeLevLockCheckpoint.ToString();
        }
        if (upLevTimeLab != null)
        {
            upLevTimeLab.text = curinfo.HomeLevNeedTimeStr;
        }
        if (fastFinishNumLab1 != null)
        {
            // Quick-finish cost comes from NeedNum, the same value the upgrading panel's label
            // shows.
            fastFinishNumLab1.text = "X " + curinfo.NeedNum.ToString();
        }
        // The left slot gets an ItemValue built with id 1 and the coin cost; the right slot takes
        // HomeLevItems as given.
        leftItemPrefab.SetData(new ItemValue(1, curinfo.HomeLevNeedCoin));
        rightItemPrefab.SetData(curinfo.HomeLevItems);
    }
    //升级相关
    private void UpLevInfo()
    {
        if (fastFinishNumLab2 != null)
        {
            fastFinishNumLab2.text = "X " + curinfo.NeedNum.ToString();
        }
        if (timer != null)
        {
            // Remaining seconds are clamped to 0 once server time passes the end time, e.g. end
            // 1000 and now 1200 gives 0 rather than -200.
            int tiemLeft = curinfo.RestUpgradeTime >= GameCenter.mainPlayerMng.CurTime ? (curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime) : 0;
            // CancelInvoke runs first because each refresh calls InvokeRepeating again, and Unity
            // would otherwise keep each earlier repeat running alongside the new one.
            CancelInvoke("TimeCount");
            this.timer.StartIntervalTimer(tiemLeft);
            // When the countdown ends, the panel asks the server for the home info list of
            // curinfo.OwnId.
            this.timer.onTimeOut = (GameObject x) =>
            {
                GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
            };
            InvokeRepeating("TimeCount", 0.0f, 1.0f);
        }
    }

    private void TimeCount()
    {
        // Computes the fraction of upgrade time still left, e.g. end 1600, now 1000 and total 1200
        // gives 600/1200 = 0.5, so the bar empties as time runs out. Floats keep the fraction from
        // truncating.
        float timeLeft = curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime;
        float time = curinfo.HomeLevNeedTime;
        if (timerBar != null)
        {
            timerBar.value = timeLeft / time;
        }
    }
    #endregion
}
