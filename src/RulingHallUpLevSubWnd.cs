/*
 * Drives the upgrade page of a home's ruling hall. RefreshInfo runs on open and on
 * OnHomeInfoEvent. It loads the config rows for the current, next and top levels and picks a panel
 * from HomeState and whether the top level is reached. It then fills the level labels and the
 * reward bars, which are scaled to the top level's reward, and hands over to IdleStateInfo for
 * requirements and costs and to UpLevInfo for the countdown. Both quick-finish buttons and the
 * upgrade button send requests with curinfo.ServerceId. OnHomeUpLevSucesssEvent with type 1 spawns
 * the success effect.
 */
using UnityEngine;
public class RulingHallUpLevSubWnd : SubWnd 
{
    [Header("家园执政厅升级共用部分")]
    public UILabel bulidLevLab;
    public UILabel bulidNextLevLab;
    public UILabel desUnLockLab;
    public UIProgressBar curVlaue;
    public UIProgressBar nextVlaue;
    public UILabel rewardNumLab;
    
    [Header("家园执政厅升级空闲部分")]
    public GameObject idleStateObj;
    public UILabel needPlayerLev;
    public UILabel needCheckPonit;
    public SingleCostItem leftItemPrefab;
    public SingleCostItem rightItemPrefab;
    public UIButton fastFinishBtn1;
    public UILabel fastFinishNumLab1;
    public UIButton upLevBtn;
    public UILabel upLevTimeLab;


    [Header("家园执政厅升级议会召开中部分")]
    public GameObject meetingPart;
    

    [Header("家园执政厅升级中部分")]
    public GameObject UpLevingObj;
    public UITimer timer;
    public UIProgressBar timerBar;
    public UIButton fastFinishBtn2;
    public UILabel fastFinishNumLab2;

    [Header("家园执政厅已达最高级别部分")]
    public GameObject maxObj;

    [Header("升级成功特效部分")]
    public GameObject effectPanel;
    public GameObject effectObj;

    protected NewHomePlayInfo curinfo;

    /// <summary>
    /// Config rows refreshed on each RefreshInfo. NextHomeHallData is null-checked before every
    /// use.
    /// </summary>
    HomeHallOfPowerRef CurHomeHallData;
    HomeHallOfPowerRef NextHomeHallData;
    HomeHallOfPowerRef MaxHomeHallData;

    /// <summary>
    /// Both quick-finish buttons, on the idle and the upgrading panels, share one handler.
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

    /// <summary>
    /// Only type 1 spawns an effect. Each call adds a new clone, centred under effectPanel, and
    /// nothing here removes earlier clones.
    /// </summary>
    private void OnPlayEffect(int type)
    {
        if (type == 1)
        {
            GameObject obj = UnityEngine.Object.Instantiate(effectObj) as GameObject;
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

        CurHomeHallData = curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev);
        NextHomeHallData = curinfo.GetSingleHomeHallOfPower(curinfo.HomeLev + 1);
        // GetHallOfPowerRefNum() is used both as the top level's index and as the level that sets
        // isMax.
        MaxHomeHallData = curinfo.GetSingleHomeHallOfPower(ConfigMng.Instance.GetHallOfPowerRefNum());
        bool isMax = (ConfigMng.Instance.GetHallOfPowerRefNum() == curinfo.HomeLev);
        if (maxObj != null)
        {
            maxObj.SetActive(isMax);
        }

        if (idleStateObj != null)
        {
            // The idle panel covers states 0, 3 and 4, while states 1 and 2 have their own panels.
            // At the top level all three are hidden and maxObj is shown.
            idleStateObj.SetActive((curinfo.HomeState == 0 || curinfo.HomeState == 3 || curinfo.HomeState == 4) && !isMax);
        }
        if (meetingPart != null)
        {
            meetingPart.SetActive(curinfo.HomeState == 2 && !isMax);
        }
        if(UpLevingObj != null)
        {
            UpLevingObj.SetActive(curinfo.HomeState == 1 && !isMax);
        }

        if (bulidLevLab != null)
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(162);
            bulidLevLab.text = textRef.textReplace.Replace("#0#", curinfo.HomeLev.ToString());
        }
        if (bulidNextLevLab != null && NextHomeHallData != null)
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(162);
            bulidNextLevLab.text = textRef.textReplace.Replace("#0#", NextHomeHallData.lev.ToString());
        }
        if (desUnLockLab != null)
        {
            // lock_des uses "|" as its line separator, and each one becomes a line break.
            desUnLockLab.text = CurHomeHallData.lock_des.Replace("|", "\n");
        }
        if (curVlaue != null)
        {
            // Multiplying by 1.0f forces float division, e.g. 200 / 500 gives 0.4 instead of
            // integer 0.
            curVlaue.value = CurHomeHallData.basics_reward.count / (MaxHomeHallData.basics_reward.count * 1.0f);
        }
        if (NextHomeHallData != null)
        {
            if (nextVlaue != null)
            {
                nextVlaue.value = NextHomeHallData.basics_reward.count / (MaxHomeHallData.basics_reward.count * 1.0f);
            }
            if (rewardNumLab != null)
            {
                // Shows current reward plus the gain from the next level, e.g. 200 and 260 give
                // "200+60". With no next row the gain reads "+0".
                rewardNumLab.text = CurHomeHallData.basics_reward.count + "+" + (NextHomeHallData.basics_reward.count - CurHomeHallData.basics_reward.count);
            }
        }
        else
        {
            if (rewardNumLab != null)
            {
                rewardNumLab.text = CurHomeHallData.basics_reward.count + "+0";
            }
        }
        // Both helpers run whatever panel is visible, so hidden panels stay up to date.
        IdleStateInfo();
        UpLevInfo();
    }

    /// <summary>
    /// Each requirement gets an NGUI colour tag: one colour when the main player's Level or
    /// DungeonID meets it, another when it does not. The coin cost goes to the left cost item and
    /// the item cost to the right.
    /// </summary>
    private void IdleStateInfo()
    {
        if (needPlayerLev != null)
        {
            string str = null;
            if (curinfo.HomeLevLockPlayer <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
            {
                str = "[00FF5AFF]";
            }
            else
            {
                str = "[FF0000FF]";
            }
            needPlayerLev.text = str + curinfo.HomeLevLockPlayer;
        }
        if (needCheckPonit != null)
        {
            string str = null;
            if (curinfo.HomeLevLockCheckpoint <= GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID)
            {
                str = "[00FF5AFF]";
            }
            else
            {
                str = "[FF0000FF]";
            }
            needCheckPonit.text = str + curinfo.HomeLevLockCheckpoint;
        }
        if (fastFinishNumLab1 != null)
        {
            fastFinishNumLab1.text = curinfo.NeedNum.ToString();
        }
        if (upLevTimeLab != null)
        {
            upLevTimeLab.text = curinfo.HomeLevNeedTimeStr;
        }
        leftItemPrefab.SetData(new ItemValue(1, curinfo.HomeLevNeedCoin));
        rightItemPrefab.SetData(curinfo.HomeLevItems);
    }

    private void UpLevInfo()
    {
        if (fastFinishNumLab2 != null)
        {
            fastFinishNumLab2.text = "X "+curinfo.NeedNum.ToString();
        }
        if (timer != null)
        {
            // Seconds left until RestUpgradeTime, clamped at zero, e.g. 5000 − 4700 = 300.
            int delayTime = (curinfo.RestUpgradeTime >= GameCenter.mainPlayerMng.CurTime) ? curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime : 0;
            // Cancelled before restarting so repeated refreshes do not stack TimeCount calls.
            CancelInvoke("TimeCount");
            timer.StartIntervalTimer(delayTime);
            timer.onTimeOut = (g) =>
            {
                GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
            };
            InvokeRepeating("TimeCount", 0f, 1f);
        }
    }

    /// <summary>
    /// Bar = remaining / HomeLevNeedTime, e.g. 300 / 600 = 0.5.
    /// </summary>
    private void TimeCount()
    {
        float lastTime = curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime;
        float totalTime = curinfo.HomeLevNeedTime;
        if (timerBar != null)
        {
            timerBar.value = lastTime / totalTime;
        }
    }
}
