/*
 * Gold mine entry on the home screen, built on HomeEnterBaseItem and mirroring the farm entry with
 * gold mine data. RefreshData keeps only info of this entry's building type, stores it in curinfo
 * and sets which action object is visible, then the base draws the title and icon. While enabled
 * it listens for upgrade success and plays its effect for type 2, the same type the gold mine
 * upgrade panel reacts to. Collect sends a reward request, and hero station opens the gold mine
 * window on its hero tab.
 */
using UnityEngine;

//金矿场进驻按钮
public class HomeGoldEnterItem : HomeEnterBaseItem
{
    [Header("金矿场独立部分")]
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
        // Shared buttons are bound through Init first, then the collect and hero buttons.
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

    private void OnEnable()
    {
        // Subscribed while enabled and removed in OnDisable, so a disabled entry spawns no
        // effects.
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent += OnPlayEffect;//监听升级完成事件
    }

    private void OnDisable()
    {
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent -= OnPlayEffect;//监听升级完成事件
    }

    //播放升级成功特效
    private void OnPlayEffect(int type)
    {
        // Each type 2 success adds a new effect instance centered under effectPanel.
        if (type == 2)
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
        // Info for another building type is skipped, and curinfo stays unchanged.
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
        // Capacity comes from the gold mine row for the current level.
        int countAcc = curinfo.GetSingleHomeGoldMineField(curinfo.HomeLev).warehouse_num;//上限数量
        bool canGetReward = curinfo.GetNum > 0;//是否可以领取奖励

        if (getRewardObj != null && numCountLab != null && maxCountLab != null)
        {
            getRewardObj.gameObject.SetActive(isMyself && canGetReward);//领取物体显隐
            maxCountLab.gameObject.SetActive(curinfo.GetNum >= countAcc);//最大物体显隐
            numCountLab.text = curinfo.GetNum + "/" + countAcc;
            // Example: 450 stored with capacity 900 shows "450/900" and a half-full bar. At 900 or
            // more the max label appears.
            numCountSlider.value = curinfo.GetNum * 1.0f / countAcc;
        }
        if (upLevObj != null)
        {
            // Only one action shows at a time. Any collectable amount hides both upgrade objects,
            // and the upgrade prompt also needs the red dot and HomeState other than 1.
            upLevObj.gameObject.SetActive(!canGetReward && isMyself && haveRedPoint && curinfo.HomeState != 1);//升级物体显隐
        }
        if (upLevingObj != null)
        {
            upLevingObj.gameObject.SetActive(!canGetReward && isMyself && curinfo.HomeState == 1);//升级中物体显隐
            // Remaining time is clamped at 0 for the interval timer, and the repeating bar update
            // is cancelled before it restarts, so repeated refreshes don't stack repeats.
            int tiemLeft = curinfo.RestUpgradeTime >= GameCenter.mainPlayerMng.CurTime ? (curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime) : 0;
            CancelInvoke("TimeCount");
            this.timeCount.StartIntervalTimer(tiemLeft);
            InvokeRepeating("TimeCount", 0.0f, 1.0f);
        }
        if (heroEnterObj != null)
        {
            //10、已研究的英雄=0且可升级时可选，当研究了英雄后展示升级按钮；
            bool isNoHero = curinfo.CommanderList.Count == 0;//没有英雄
            // Requires IsPlayerMySelf, nothing to collect, an empty CommanderList, no upgrade red
            // dot and HomeState other than 1. It also needs a non-empty list from
            // GetEntourageAcquiredUnUsedist.
            heroEnterObj.SetActive(isMyself && !canGetReward && isNoHero && !haveRedPoint && curinfo.HomeState != 1
                && GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist().Count>0);
        }

    }

    private void TimeCount()
    {
        float timeLeft = curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime;
        float time = curinfo.HomeLevNeedTime;
        if (timeSlider != null)
        {
            timeSlider.value = timeLeft / time;
        }
    }

    //领取资源奖励按钮
    protected void OnGetMatrielReward(GameObject go)
    {
        // The server id is cast to ulong for the reward request.
        GameCenter.newhomePlayMng.C2S_AskHomeBulidReward((ulong)curinfo.ServerceId);
    }

    //开启英雄进驻界面
    protected void OnOpenHeroEnterSubWnd(GameObject go)
    {
        GameCenter.newhomePlayMng.GetCurSelectInfo = curinfo;
        // Stores the selection so that the window, opened on its hero tab, shows this building.
        GameCenter.uIMng.SwitchToUI(GUIType.QUARTS, SubGUIType.BULIDHEROENTER, GUIType.NONE);
    }
}
