/*
 * Shows a gold field's detail view: its level, description, and warehouse, storage and rate bars
 * scaled against the top-level row. It also shows the collection countdown or the full state, the
 * commander bonus, a reward preview and a collect button. OnOpen only requests fresh info; drawing
 * happens in RefreshInfo when the manager's info event fires. RefreshInfo re-reads the selection
 * and row data and then calls RefreshTime. RefreshTime starts the TimeCount loop, which shares the
 * time field with it. The collect button sends a request, and the reward event plays the pickup
 * display.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldMineFieldDetailedInfoSubWnd : SubWnd {

    [Header("功能描述")]
    public UILabel bulidLevLab;

    public UILabel desLab;

    public UIProgressBar warehouseNumBar;

    public UILabel warehouseNum;

    public UIProgressBar warehouseStorageBar;

    public UILabel warehouseStorage;

    public UIProgressBar warehouseSpeedBar;

    public UILabel warehousespeed;

    [Header("收益加成")]
    /// <summary>
    /// 时间的倒计时
    /// </summary>
    public UITimer numCountLab;

    public UIProgressBar timeCountSlider;

    public UILabel maxCountLab;

    public UILabel wareHouseCountLab;

    public UILabel bonusLab;

    public UILabel rewardLab;

    public UIButton getRewardBtn;

    public GameObject upLeving;

    public GameObject idleobj;

    [Header("物资领取表现")]
    public SingleMatrielShow singlePrefab;

    public GameObject panel;

    public GameObject goldEffect;

    /// <summary>
    /// Set to WorkEndTime in RefreshTime, decremented by one per TimeCount tick, and used as the
    /// slider's numerator.
    /// </summary>
    protected float time;

    protected NewHomePlayInfo curinfo;

    private GoldFieldRef CurHomeHallData;

    private GoldFieldRef MaxHomeHallData;

    void Awake() {
        if (getRewardBtn != null)
        {
            UIEventListener.Get(getRewardBtn.gameObject).onClick = OnGetMatrielReward;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += RefreshInfo;
            GameCenter.rechargeRewardMng.OnHomeRewardEvent += MatrielDisPlay;
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= RefreshInfo;
            GameCenter.rechargeRewardMng.OnHomeRewardEvent -= MatrielDisPlay;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // When nothing is selected, info for the main player's own instance is requested. Nothing
        // is drawn until the reply's info event arrives.
        NewHomePlayInfo selInfo = GameCenter.newhomePlayMng.GetCurSelectInfo;
        if (selInfo != null)
            GameCenter.newhomePlayMng.C2S_AskHomeInfoList(selInfo.OwnId);
        else
            GameCenter.newhomePlayMng.C2S_AskHomeInfoList(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// 物资领取表现
    /// </summary>
    /// <param name="homeRewardGiftList"></param>
    private void MatrielDisPlay(List<EquipmentInfo> homeRewardGiftList)
    {
        // Only a single-entry list plays a pickup display; any other count does nothing.
        if (homeRewardGiftList.Count == 1)//只有一个表现
        {
            GameObject item = Instantiate(singlePrefab.gameObject);
            item.SetActive(true);

            SingleMatrielShow showInfo = item.GetComponent<SingleMatrielShow>();
            showInfo.transform.parent = panel.transform;
            showInfo.transform.localScale = Vector3.one;

            showInfo.SetData(homeRewardGiftList[0]);

            if (goldEffect != null)
            {
                // The goldEffect template is hidden, so the copy made below is switched on
                // explicitly.
                goldEffect.SetActive(false);
            }

            // Only EID 10 adds an effect copy, placed at the panel origin at unit scale.
            switch (homeRewardGiftList[0].EID)
            {
                case 10:
                    var tmp = Instantiate(goldEffect);
                    tmp.transform.parent = panel.transform;
                    tmp.transform.localScale = Vector3.one;
                    tmp.transform.localPosition = Vector3.zero;
                    tmp.SetActive(true);
                    break;
            }
        }
    }

    protected void OnGetMatrielReward(GameObject go)
    {
        // The building's ServerceId is cast to ulong for the reward request.
        GameCenter.newhomePlayMng.C2S_AskHomeBulidReward((ulong)curinfo.ServerceId);
    }

    private void RefreshInfo()
    {
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;

        CurHomeHallData = curinfo.GetSingleHomeGoldMineField(curinfo.HomeLev);
        // The top-level row is keyed by the configured gold field count and divides every bar
        // below.
        MaxHomeHallData = curinfo.GetSingleHomeGoldMineField(ConfigMng.Instance.GetHomeGoldMineFieldRefNum());

        // This must follow the row lookup above, because RefreshTime reads CurHomeHallData for the
        // reward preview.
        RefreshTime();
        if (bulidLevLab != null)
        {
            bulidLevLab.text = curinfo.HomeLev.ToString();
        }

        if(desLab != null)
        {
            // Each "|" in the description becomes a line break.
            desLab.text = CurHomeHallData.des.Replace("|","\n");
        }

        if (warehouseNumBar != null)
        {
            // The bar is current capacity over top-level capacity as a float. For example, 500
            // over 2000 gives 0.25.
            warehouseNumBar.value = CurHomeHallData.warehouse_num / (1f * MaxHomeHallData.warehouse_num);
        }

        if (warehouseNum != null)
        {
            warehouseNum.text = CurHomeHallData.warehouse_num.ToString();
        }

        if (warehouseStorageBar != null)
        {
            warehouseStorageBar.value = CurHomeHallData.storage_num / (1f * MaxHomeHallData.storage_num);
        }
        if(warehouseStorage != null)
        {
            warehouseStorage.text = CurHomeHallData.storage_num.ToString();
        }

        if (warehouseSpeedBar != null)
        {
            warehouseSpeedBar.value = CurHomeHallData.production_rate / (1f*MaxHomeHallData.production_rate);
        }
        if (warehousespeed != null)
        {
            warehousespeed.text = CurHomeHallData.production_rate.ToString() + "/h";
        }
    }

    private void RefreshTime()
    {
        // Any state other than 1 fills the idle view. State 1 only swaps the two views and leaves
        // the countdown untouched.
        if (curinfo.HomeState != 1)
        {
            bool HasNum = curinfo.GetNum > 0 ? true : false;

            // The collected amount is capped by the current level's warehouse_num.
            int MaxNum = curinfo.GetSingleHomeGoldMineField(curinfo.HomeLev).warehouse_num;
            if (getRewardBtn != null && numCountLab != null && maxCountLab != null)
            {
                // Cancelling first keeps repeated refreshes from stacking TimeCount loops.
                CancelInvoke("TimeCount");  
                // Below the cap, the timer and time both start from WorkEndTime. At the cap, the
                // timer is zeroed and the slider is shown full.
                if (curinfo.GetNum < MaxNum)
                {                   
                    numCountLab.StartIntervalTimer(curinfo.WorkEndTime);
                    time = curinfo.WorkEndTime;
                    numCountLab.onTimeOut = (x) =>
                    {                       
                        // When the countdown ends, fresh info is requested, and its event runs
                        // RefreshInfo again.
                        GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
                    };
                    InvokeRepeating("TimeCount", 0, 1);
                }
                else
                {
                    numCountLab.StartIntervalTimer(0);
                    timeCountSlider.value = 1;
                }

                // The collect button appears only on the player's own home and only when there is
                // something to collect.
                getRewardBtn.gameObject.SetActive(GameCenter.newhomePlayMng.IsPlayerMySelf && HasNum);
                // Exactly one of the countdown and the full-state label is active.
                numCountLab.gameObject.SetActive(curinfo.GetNum < MaxNum);
                maxCountLab.gameObject.SetActive(curinfo.GetNum >= MaxNum);
            }

            if (idleobj != null && upLeving != null)
            {
                upLeving.SetActive(false);
                idleobj.SetActive(true);
            }


            if (wareHouseCountLab != null)
            {
                wareHouseCountLab.text = curinfo.GetNum.ToString();
            }
            // A bonus applies only when there is exactly one commander.
            bool IsEqual = curinfo.CommanderList.Count == 1 ? true : false;
            if (bonusLab != null)
            {
                if (IsEqual)
                {
                    // add_ratio is divided by 100 to give a percent. For example, 1500 shows as
                    // "15%".
                    bonusLab.text = "[b]" + curinfo.CommanderList[0].add_ratio / 100f + "%";
                }
                else
                    bonusLab.text = "0.0%";
            }

            if (rewardLab != null)
            {
                if (IsEqual)
                {
                    // The preview is storage times (1 + add_ratio / 10000). For example, ratio
                    // 1500 and storage 200 give 1.15 × 200 = 230.
                    rewardLab.text = ((curinfo.CommanderList[0].add_ratio / 10000f + 1) * CurHomeHallData.storage_num).ToString();
                }
                else
                    rewardLab.text = CurHomeHallData.storage_num.ToString();
            }
        }
        else
        {
            if (idleobj != null && upLeving != null)
            {
                upLeving.SetActive(true);
                idleobj.SetActive(false);
            }
        }
    }

    private void TimeCount()
    {
        time--;

        // Storage divided by the hourly rate, times 3600, gives the seconds needed to fill
        // storage. For example, 200 at 100/h gives 7200, so the slider is time/7200.
        float maxTimer = CurHomeHallData.storage_num * 1.0f / CurHomeHallData.production_rate * 3600;

        if(timeCountSlider != null)
        {
            timeCountSlider.value = time / maxTimer;
        }
    }
}
