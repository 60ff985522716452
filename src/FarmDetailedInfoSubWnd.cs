/*
 * Shows the selected farm building's stats and production state, and plays a pickup effect when a
 * reward arrives. On open it asks the home manager for the home info of the selected owner, or of
 * the main player when nothing is selected. The manager's home-info event then calls RefreshInfo,
 * which caches the current info and the farm config for the current and the top level, fills the
 * stat bars and calls RefreshTime. RefreshTime switches between the idle and upgrading views, sets
 * the collect and quick-finish buttons, and starts a once-per-second TimeCount that drives the
 * storage slider. Both buttons send requests keyed by the cached info's server id, so they depend
 * on RefreshInfo having run first.
 */
using UnityEngine;
using System.Collections.Generic;
public class FarmDetailedInfoSubWnd : SubWnd
{

    public UILabel bulidLevLab;//总部大楼等级
    public UILabel desLab;//建筑描述
    public UIProgressBar warehouseNumBar;
    public UILabel warehouseNum;//储粮
    public UIProgressBar warehouseStorageBar;
    public UILabel warehouseStorage;//仓库存储量
    public UIProgressBar warehouseSpeedBar;
    public UILabel warehousespeed;//生产速度


    [Header("收益加成")]
    public UITimer numCountLab;   //储粮计时计数
    public UIProgressBar timeCountSlider;//储粮进度条
    public UILabel maxCountLab;//储粮以满标题
    public UILabel wareHouseCountLab;//粮仓库存
    public UILabel bonusLab;//加成
    public UILabel rewardLab;//可收获级加成
    public UIButton getRewardBtn;  //领取按钮
    public GameObject quickFinishedObj;
    public UIButton quickFinishedBtn;  //升级、快速完成按钮
    public UILabel quickFinishedCost;  //升级、快速完成按钮需要消耗的金钱
    public GameObject upLeving; //升级状态
    public GameObject idleobj;//空闲状态


    [Header("物资领取表现")]
    public SingleMatrielShow singlePrefab;
    public GameObject panel;
    public GameObject farmEffect;

    protected float time;
    protected NewHomePlayInfo curinfo;
    FarmRef CurHomeHallData;
    FarmRef MaxHomeHallData;

    /// <summary>
    /// Listeners are bound once per instance; either button may be left unassigned in the prefab.
    /// </summary>
    void Awake()
    {
        if (getRewardBtn != null)
        {
            UIEventListener.Get(getRewardBtn.gameObject).onClick = OnGetMatrielReward;
        }
        if (quickFinishedBtn != null)
        {
            UIEventListener.Get(quickFinishedBtn.gameObject).onClick = OnQuickFinishProduction;
        }


    }




    protected override void OnOpen()
    {
        base.OnOpen();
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
    /// Subscribes on bind and unsubscribes on unbind, so home-info and reward events only reach
    /// this window while it is bound.
    /// </summary>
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
    //接收完数据 关闭领取按钮 开启单个奖励显示
    void MatrielDisPlay(List<EquipmentInfo> homeRewardGiftList)
    {
        //领回的东西只有在一种时 评定为只有粮物资  种数大于一种时才是英雄碎片以上级别
        if (homeRewardGiftList.Count == 1)
        {
            // The copy is parented under panel, and its local scale is then set back to one so
            // that it takes the panel's scale.
            GameObject tempgo = Instantiate(singlePrefab.gameObject) as GameObject;
            tempgo.SetActive(true);
            SingleMatrielShow tempSSM = tempgo.GetComponent<SingleMatrielShow>();
            tempSSM.transform.parent = this.panel.transform;
            tempSSM.transform.localScale = Vector3.one;
            tempSSM.SetData(homeRewardGiftList[0]) ;
            // The scene template effect is hidden first, so only the instantiated copy below is
            // shown; the copy starts inactive because the template was just deactivated, hence the
            // explicit SetActive(true).
            if (farmEffect != null)
            {
                farmEffect.SetActive(false);
            }
            // Only the item id in case 70001 gets the effect copy; any other single item shows the
            // item alone.
            switch (homeRewardGiftList[0].EID)
            {
                case 70001://粮
                    GameObject eff = Instantiate(farmEffect) as GameObject;
                    eff.transform.parent = this.panel.transform;
                    eff.transform.localScale = Vector3.one;
                    eff.transform.localPosition = Vector3.zero;
                    eff.SetActive(true);
                    break;

                default:
                    break;
            }

        }


    }

    #region 按钮事件
    //领取粮
    protected void OnGetMatrielReward(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeBulidReward((ulong)curinfo.ServerceId);
    }


    //快速完成粮详见采集 或者升级
    protected void OnQuickFinishProduction(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskQucikFinishedProduction((ulong)curinfo.ServerceId);
    }
    #endregion



    private void RefreshInfo()
    {

        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;

        // Current-level config drives the labels, and the config at level GetHomeFarmRefNum() is
        // the denominator for each bar.
        CurHomeHallData = curinfo.GetSingleHomeFarm(curinfo.HomeLev);
        MaxHomeHallData = curinfo.GetSingleHomeFarm(ConfigMng.Instance.GetHomeFarmRefNum());

        RefreshTime();

        //入驻部分
        if (bulidLevLab != null)
        {
            bulidLevLab.text = curinfo.HomeLev.ToString();
        }
        if (desLab != null)
        {
            // A '|' in the configured description becomes a line break.
            desLab.text = CurHomeHallData.des.Replace("|", "\n"); ;
        }
        if (warehouseNumBar != null)
        {
            // Each bar is current over top-level value, e.g. warehouse_num 500 against a top value
            // of 2000 gives 0.25.
            warehouseNumBar.value = CurHomeHallData.warehouse_num / (1.0f * MaxHomeHallData.warehouse_num);
        }
        if (warehouseNum != null)
        {
            warehouseNum.text = CurHomeHallData.warehouse_num.ToString();
        }
        if (warehouseStorageBar != null)
        {
            warehouseStorageBar.value = CurHomeHallData.storage_num / (1.0f * MaxHomeHallData.storage_num);
        }
        if (warehouseStorage != null)
        {
            warehouseStorage.text = CurHomeHallData.storage_num.ToString();
        }
        if (warehouseSpeedBar != null)
        {
            warehouseSpeedBar.value = CurHomeHallData.production_rate / (1.0f * MaxHomeHallData.production_rate);
        }
        if (warehousespeed != null)
        {
            warehousespeed.text = CurHomeHallData.production_rate.ToString() + "/h";
        }
    }


    //3.刷新蒙层计时表现
    private void RefreshTime()
    {
        // HomeState 1 is handled as upgrading; any other value takes the idle branch.
        if (curinfo.HomeState != 1)//非升级状态
        {
            bool hadData = curinfo.GetNum > 0;
            int warehouseNum = curinfo.GetSingleHomeFarm(curinfo.HomeLev).warehouse_num;

            if (quickFinishedObj != null && quickFinishedCost != null)
            {
                // Quick finish is offered only to the owner, and only while nothing is waiting to
                // be collected (GetNum is 0 or less).
                quickFinishedObj.SetActive(GameCenter.newhomePlayMng.IsPlayerMySelf&&hadData==false);
                // The price tier is the next purchase, GetFarmBuyNum + 1, e.g. after 2 purchases
                // the third tier is shown; if no tier exists the label keeps its old text.
                EquipmentMakePrice tempcost=ConfigMng.Instance.GetEquipmentMakePrice(EquipmentOperateType.WOOD_SPEED_UP, curinfo.GetFarmBuyNum+1);
                if (tempcost != null)
                {
                    quickFinishedCost.text = tempcost.price.ToString();
                }

            }
            if (getRewardBtn != null && numCountLab != null && maxCountLab != null)
            {
               
                // Cancelling first keeps repeated refreshes from stacking several TimeCount
                // repeats.
                CancelInvoke("TimeCount");
                if (curinfo.GetNum < warehouseNum)
                {
                    numCountLab.StartIntervalTimer(curinfo.WorkEndTime);
                    time = curinfo.WorkEndTime;
                    // When the countdown ends, home info is requested again, which raises the
                    // home-info event and runs RefreshInfo once more.
                    numCountLab.onTimeOut = delegate (GameObject x)
                    {
                        GameCenter.newhomePlayMng.C2S_AskHomeInfoList(curinfo.OwnId);
                    };
                    // TimeCount runs at once and then every second, so the first call already
                    // subtracts one second.
                    InvokeRepeating("TimeCount", 0, 1);
                }
                else
                {
                    // With the warehouse full the timer is set to zero and the slider is pinned
                    // full instead of counting.
                    numCountLab.StartIntervalTimer(0);
                    timeCountSlider.value = 1.0f;
                    
                }
                // Collect is shown only to the owner and only when GetNum is above zero.
                getRewardBtn.gameObject.SetActive(GameCenter.newhomePlayMng.IsPlayerMySelf && hadData);
                numCountLab.gameObject.SetActive(curinfo.GetNum < warehouseNum);
                maxCountLab.gameObject.SetActive(curinfo.GetNum >= warehouseNum);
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

            // Exactly one commander counts as recruited; any other count shows no bonus.
            bool isEqual = (curinfo.CommanderList.Count == 1) ? true : false;//是否被招募

            if (bonusLab != null)
            {
                if (isEqual == true)
                    bonusLab.text = "[b]" + (float)curinfo.CommanderList[0].add_ratio/100 + "%";
                else
                    bonusLab.text = "0.0%";
            }
            if (rewardLab != null)
            {
                if (isEqual == true)
                {
                    // The same ratio scales storage, e.g. add_ratio 1500 and storage_num 1000 give
                    // (0.15 + 1) * 1000 = 1150.
                    rewardLab.text = (((float)curinfo.CommanderList[0].add_ratio/10000 + 1) * CurHomeHallData.storage_num).ToString();
                }
                else
                {
                    rewardLab.text = CurHomeHallData.storage_num.ToString();
                }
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
        
        time = time - 1;
        // Seconds to fill storage: storage_num / production_rate hours times 3600, e.g. 1000 / 500
        // * 3600 = 7200.
        float maxtimejiange = (CurHomeHallData.storage_num*1f) / (CurHomeHallData.production_rate*1f) * 3600;
        if (timeCountSlider != null)
        {
            // The slider is the remaining time over the full fill time, e.g. 3600 / 7200 = 0.5.
            timeCountSlider.value = (time / maxtimejiange);
        }

    }

}
