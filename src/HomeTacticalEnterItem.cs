/*
 * Drives the tactical building's entry on the home screen. Each refresh for its own building type
 * toggles the upgrade, upgrading and study widgets and restarts a one-second upgrade progress
 * update. A click on the study widget stores the current info and opens the tactical operation
 * sub-window. While enabled, the item listens for upgrade success and spawns an effect for type 4.
 */
using UnityEngine;

public class HomeTacticalEnterItem : HomeEnterBaseItem
{
    public GameObject canStudyObj;

    [Header("升级成功特效部分")]
    public GameObject effectPanel;
    public GameObject effectObj;
    public HomeTacticalEnterItem() { }

    void Awake()
    {
        Init();
        if (canStudyObj != null)
        {
            UIEventListener.Get(canStudyObj.gameObject).onClick = OnOpenAttrStudySubWnd;
        }
    }

    void OnEnable()
    {
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent += OnPlayEffect;
    }

    void OnDisable()
    {
        GameCenter.newhomePlayMng.OnHomeUpLevSucesssEvent -= OnPlayEffect;
    }

    void OnPlayEffect(int type)
    {
        // Type 4 is this building's upgrade event; anything else is ignored.
        if (type == 4)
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
        // Skips data for other building types; curinfo is set before NewBtnStateSet reads it.
        if (_data == null || homeFunctionType != _data.HomeBuildingType)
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
        bool isMeMine = GameCenter.newhomePlayMng.IsPlayerMySelf;
        bool hasStudy = curinfo.BuildRedPointIsShow;
        // canStudyObj also needs the red point off, while upLevObj needs it on, so the two are
        // never shown at once.
        bool hasStudyData = isMeMine && curinfo.HomeState != HomeStudyState.UpLeving && curinfo.WarCollegeStudyIsShow;
        if (upLevObj != null)
        {
            upLevObj.gameObject.SetActive(hasStudy && curinfo.HomeState != HomeStudyState.UpLeving);
        }
        if (upLevingObj != null)
        {
            upLevingObj.gameObject.SetActive(isMeMine && curinfo.HomeState == HomeStudyState.UpLeving);
            // Cancel before restarting so refreshes never stack repeating calls; remaining time
            // clamps at zero once the end time passes.
            CancelInvoke("TimeCount");
            var iRestUpLevTime = curinfo.RestUpgradeTime>= GameCenter.mainPlayerMng.CurTime ? curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime:0;
            timeCount.StartIntervalTimer(iRestUpLevTime);
            InvokeRepeating("TimeCount", 0, 1);
        }
        if (canStudyObj != null)
        {
            canStudyObj.SetActive(!hasStudy && curinfo.HomeState != HomeStudyState.UpLeving && hasStudyData);
        }
     }

    void TimeCount()
    {
        // Remaining over total upgrade time, e.g. 30 s left of 90 s gives about 0.33.
        var timeCost = (float)(curinfo.RestUpgradeTime - GameCenter.mainPlayerMng.CurTime);
        var totolCost = (float)curinfo.HomeLevNeedTime;
        if (timeSlider != null)
        {
            timeSlider.value = timeCost / totolCost;
        }
    }

    protected void OnOpenAttrStudySubWnd(GameObject go)
    {
        // The manager holds the selection before the switch so the sub-window can read it.
        GameCenter.newhomePlayMng.GetCurSelectInfo = curinfo;
        GameCenter.uIMng.SwitchToUI(GUIType.TACTICAL, SubGUIType.OPERATION, GUIType.NONE);
    }
}
