/*
 * Farm entry on the home screen, built on HomeEnterBaseItem. RefreshData accepts only info whose
 * building type matches this entry and stores it. It then decides which single action shows
 * (collect, upgrade, upgrading with countdown, or hero station) before the base draws the title
 * and icon. The entry listens for upgrade success only while enabled and plays its effect for type
 * 3. Collect sends a reward request for this building, and the hero button opens the farm window.
 */
using UnityEngine;

//农场进驻按钮
public class HomeFarmEnterItem : HomeEnterBaseItem
{
    [Header("农场独立部分")]
    public GameObject heroEnterObj;//英雄进驻物体
    public GameObject getRewardObj;//领取奖励
    public UILabel numCountLab;//当前数量
    public UILabel maxCountLab;//最大数量
    public UIProgressBar numCountSlider;//数量条

    [Header("升级成功特效部分")]
    public GameObject effectPanel;
    public GameObject effectObj;

    private void Awake()
    {
        // Init binds the shared buttons before the farm-only buttons are wired.
        Init();
        if (getRewardObj != null)
        {
            UIEventListener.Get(getRewardObj.gameObject).onClick = OnGetMatrielReward;//领取奖励按钮
        }
        if (heroEnterObj != null)
        {
            UIEventListener.Get(heroEnterObj.gameObject).onClick = OnOpenHeroEnterSubWnd;//开启英雄进驻界面
        }
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled entry receives no effect events.
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent += OnPlayEffect;//监听升级完成事件
    }
    private void OnDisable()
    {
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent -= OnPlayEffect;//监听升级完成事件
    }

    //播放升级成功特效
    private void OnPlayEffect(int type)
    {
        if (type == 3)
        {
            GameObject newEffect = GameObject.Instantiate(effectObj) as GameObject;
            newEffect.transform.parent = effectPanel.transform;
            newEffect.transform.localScale = Vector3.one;
            newEffect.transform.localPosition = Vector3.zero;
            newEffect.SetActive(true);
        }
    }


    public override void SetData(HomeBuildingUnlockRef _data)
    {
        base.SetData(_data);
    }

    //界面刷新
    public override void RefreshData(NewHomePlayInfo _data)
    {
        // Info for a different building type is ignored, so curinfo stays on the farm.
        if (_data == null || this.homeFunctionType != _data.HomeBuildingType)
        {
            return;
        }
        curinfo = _data;
        NewBtnStateSet();
        base.RefreshData(_data);
    }

    //状态设置
    private void NewBtnStateSet()
    {
        //逻辑处理，进驻按钮和领取按钮只有一个出现，两个红点出现时，进驻按钮优先；
        bool isMyself = GameCenter.newhomePlayMng.IsPlayerMySelf;//是否是自己 
        bool haveRedPoint = curinfo.BuildRedPointIsShow;//红点
        // Capacity is warehouse_num from the farm row at the current level.
        int countAcc = curinfo.GetSingleHomeFarm(curinfo.HomeLev).warehouse_num;//上限数量
        bool canGetReward = curinfo.GetNum > 0;//是否可以领取奖励

        if (getRewardObj != null && numCountLab != null && maxCountLab != null)
        {
            getRewardObj.gameObject.SetActive(isMyself && canGetReward);//领取物体显隐
            maxCountLab.gameObject.SetActive(curinfo.GetNum >= countAcc);//最大物体显隐
            numCountLab.text = curinfo.GetNum + "/" + countAcc;
            // Fill is the stored amount over capacity, e.g. 300 of 1200 gives 0.25. maxCountLab
            // shows once the amount reaches capacity.
            numCountSlider.value = curinfo.GetNum * 1.0f / countAcc;
        }
        if (upLevObj != null)
        {
            // Collecting outranks upgrading: while GetNum is above 0, both the upgrade and
            // upgrading objects stay hidden.
            upLevObj.gameObject.SetActive(!canGetReward && isMyself && haveRedPoint && curinfo.HomeState != 1);//升级物体显隐
        }
        if (upLevingObj != null)
        {
            upLevingObj.gameObject.SetActive(!canGetReward && isMyself && curinfo.HomeState == 1);//升级中物体显隐
            // The countdown restarts on every refresh even while upgradingObj is hidden. Remaining
            // time is clamped at 0, and CancelInvoke stops the previous repeat before a new one
            // starts.
            int tiemLeft = curinfo.RestUpgradeTime >= GameCenter.mainPlayerMng.CurTime ? (curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime) : 0;
            CancelInvoke("TimeCount");
            this.timeCount.StartIntervalTimer(tiemLeft);
            InvokeRepeating("TimeCount", 0.0f, 1.0f);
        }
        if (heroEnterObj != null)
        {
            //10、已研究的英雄=0且可升级时可选，当研究了英雄后展示升级按钮；
            bool isNoHero = curinfo.CommanderList.Count == 0;
            // Requires IsPlayerMySelf, nothing to collect, an empty CommanderList, no upgrade red
            // dot and HomeState other than 1. It also needs a non-empty list from
            // GetEntourageAcquiredUnUsedist.
            heroEnterObj.SetActive(isMyself && !canGetReward && isNoHero && !haveRedPoint && curinfo.HomeState != 1
                && GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist().Count > 0);
        }

    }

    private void TimeCount()
    {
        float timeLeft = curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime;       
        float time = curinfo.HomeLevNeedTime;
        if(timeSlider != null)
        {
            // The bar shows remaining over total time, e.g. 300 left of 1200 gives 0.25.
            timeSlider.value = timeLeft / time;
        }
    }

    //领取资源奖励按钮
    protected void OnGetMatrielReward(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskHomeBulidReward((ulong)curinfo.ServerceId);
    }

    //开启英雄进驻界面
    protected void OnOpenHeroEnterSubWnd(GameObject go)
    {
        GameCenter.newhomePlayMng.GetCurSelectInfo = curinfo;
        // Stores the selection, then opens the farm window on its operation tab.
        GameCenter.uIMng.SwitchToUI(GUIType.FARM, SubGUIType.OPERATION, GUIType.NONE);
    }
}
