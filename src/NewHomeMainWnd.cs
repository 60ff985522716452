/*
 * Drives the home main window: four building entrance buttons on a horizontally scrolled scene,
 * plus rank, mount, guild and pet shortcut buttons. On Awake and on each open it asks
 * newhomePlayMng for the building list of the viewed home. The OnHomeInfoEvent reply triggers
 * Refresh, which resets each entrance to its unlock config and then overlays live building data.
 * Shortcut buttons take their open state and red points from mainPlayerMng and are re-evaluated on
 * that manager's events. Before leaving for another window, the slider position is saved into
 * uIMng.HomeAutoSlideRate as a percentage, and OnOpen restores it once.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class NewHomeMainWnd : GUIBase {

    [Header("模拟3D功能部分")]
    public CanDisButton guildBtn;
    public CanDisButton rankBtn;
    public CanDisButton mountButton;
    public CanDisButton petBtn;
    public UIScrollView homeScrollView;
    public UIScrollView homeBgScrollView;
    public GameObject leftObj;
    public GameObject rightObj;
    public float minVal;
    public UISlider slider;
    [Header("物资领取表现")]
    public SingleMatrielShow singlePrefab;
    public GameObject panel;
    public GameObject farmEffect;
    public GameObject goldEffect;
    /// <summary>
    /// Entrance buttons by slot as mapped in indexCollection; every element must be assigned
    /// because Awake attaches a click handler to each.
    /// </summary>
    public HomeEnterBaseItem[] homeBtnCollection = new HomeEnterBaseItem[4];
    protected SystemDiscountInfo curSystemDiscountInfo;

    [Header("滑动")]
    public float homeBgRate = 1;
    [Header("滑动三个值")]
    public float defaultVal = 0.5f;
    public float maxVal = 1;
    protected Dictionary<int, NewHomePlayInfo> InfoCollection = new Dictionary<int, NewHomePlayInfo>();
    /// <summary>
    /// Maps each building type to its slot in homeBtnCollection; a building type missing here
    /// throws KeyNotFoundException in Refresh or SetHomeEnterDefaultInfo.
    /// </summary>
    protected Dictionary<HomeBulidType, int> indexCollection = new Dictionary<HomeBulidType, int>();


	// Use this for initialization
	void Awake () {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;
        indexCollection.Add(HomeBulidType.RULING, 0);
        indexCollection.Add(HomeBulidType.QUARTS, 1);
        indexCollection.Add(HomeBulidType.FARM, 2);
        indexCollection.Add(HomeBulidType.TACTICAL, 3);
        // Requests the main player's own home first; OnOpen asks again for whichever home is being
        // viewed.
        GameCenter.newhomePlayMng.C2S_AskHomeInfoList(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
        if (rankBtn != null)
        {
            UIEventListener.Get(rankBtn.gameObject).onClick = OpenRankWnd;
        }
        if (mountButton != null)
        {
            UIEventListener.Get(mountButton.gameObject).onClick = OpenMountWnd;
        }
        if(guildBtn != null)
        {
            UIEventListener.Get(guildBtn.gameObject).onClick = OpenGuildWnd;
        }
        if(petBtn != null)
        {
            UIEventListener.Get(petBtn.gameObject).onClick = OpenPetWnd;
        }
        for (int i = 0; i < homeBtnCollection.Length; i++)
        {
            // Uses += so any handler already on the entrance is kept and the slide position is
            // recorded as well.
            UIEventListener.Get(homeBtnCollection[i].gameObject).onClick += OnClickVlaue;
        }
	}


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Every subscription here has a matching removal below; OnHomeInfoEvent feeds both Refresh
        // and SetSysOpenFun, so building data and button states update together.
        if (_bind)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += Refresh;
            GameCenter.mainPlayerMng.UpdateRedPointFun += SetRedPoint;
            GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;
            GameCenter.rechargeRewardMng.OnHomeRewardEvent += MatrielDisPlay;
            GameCenter.newhomePlayMng.OnHomeInfoEvent += SetSysOpenFun;
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= Refresh;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetRedPoint;
            GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;
            GameCenter.rechargeRewardMng.OnHomeRewardEvent -= MatrielDisPlay;
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= SetSysOpenFun;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // A nonzero curChackHomeOwnerId selects the home to load; zero falls back to the main
        // player's own home.
        if (GameCenter.newhomePlayMng.curChackHomeOwnerId != 0)
        {
            GameCenter.newhomePlayMng.C2S_AskHomeInfoList(GameCenter.newhomePlayMng.curChackHomeOwnerId);
        }
        else
        {
            GameCenter.newhomePlayMng.C2S_AskHomeInfoList(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
        }
        SetSysOpenFun();
        SetHomeEnterDefaultInfo();
        // HomeAutoSlideRate holds the slider as a whole percentage; for example, 37 restores both
        // drag amount and slider to 0.37. It is then set to -1 so the position is restored only
        // once, and an open with nothing saved uses defaultVal.
        if (GameCenter.uIMng.HomeAutoSlideRate >= 0)
        {
            homeScrollView.SetDragAmount(GameCenter.uIMng.HomeAutoSlideRate / 100.0f, 0, false);
            slider.value = GameCenter.uIMng.HomeAutoSlideRate / 100.0f;
            GameCenter.uIMng.HomeAutoSlideRate = -1;
        }
        else
        {
            slider.value = defaultVal;
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void MatrielDisPlay(List<EquipmentInfo> homeRewardGiftList)
    {
        // Only a single-item reward gets a popup; lists with zero or several items are ignored
        // here.
        if (homeRewardGiftList.Count == 1)
        {
            GameObject Obj = Instantiate(singlePrefab.gameObject) as GameObject;
            Obj.SetActive(true);
            SingleMatrielShow disObj = Obj.GetComponent<SingleMatrielShow>();
            disObj.transform.parent = panel.transform;
            disObj.transform.localScale = Vector3.one;
            disObj.SetData(homeRewardGiftList[0]);
            // The effect objects act as templates: both are hidden, then EID 10 clones the gold
            // template and EID 70001 the farm template under the panel; other ids get no effect.
            if(goldEffect != null && farmEffect != null)
            {
                goldEffect.SetActive(false);
                farmEffect.SetActive(false);
            }
            switch (homeRewardGiftList[0].EID)
            {
                case 10:
                    GameObject giftEffect = Instantiate(goldEffect) as GameObject;
                    giftEffect.transform.parent = panel.transform;
                    giftEffect.transform.localScale = Vector3.one;
                    giftEffect.transform.localPosition = Vector3.zero;
                    giftEffect.SetActive(true);
                    break;
                case 70001:
                    GameObject giftEffect1 = Instantiate(farmEffect) as GameObject;
                    giftEffect1.transform.parent = panel.transform;
                    giftEffect1.transform.localScale = Vector3.one;
                    giftEffect1.transform.localPosition = Vector3.zero;
                    giftEffect1.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// The left hint shows while the value exceeds minVal and the right while it is below maxVal.
    /// The background follows at homeBgRate times the value, for example 0.5 at rate 1.2 drags it
    /// to 0.6.
    /// </summary>
    public void RefrshDargTag()
    {
        if(leftObj != null && rightObj != null)
        {
            leftObj.SetActive(slider.value > minVal);
            rightObj.SetActive(slider.value < maxVal);
        }
        if(homeBgScrollView != null)
        {
            homeBgScrollView.SetDragAmount(slider.value * homeBgRate, 0, false);
        }
    }

    void SetHomeEnterDefaultInfo()
    {
        // Resets every entrance from the unlock config, one entry per building type, before any
        // live data is applied.
        FDictionary refDic = ConfigMng.Instance.GetHomeBuildingUnlockRefTable();
        foreach(HomeBuildingUnlockRef unLockRef in refDic.Values)
        {
            int indexKey = indexCollection[(HomeBulidType)unLockRef.type];
            homeBtnCollection[indexKey].SetData(unLockRef);
        }
    }

    void Refresh()
    {
        SetHomeEnterDefaultInfo();
        // Replaces the cached dictionary with the viewed home's buildings; each building
        // overwrites the default data in its slot.
        InfoCollection = GameCenter.newhomePlayMng.GetBuildingDicByUid(GameCenter.newhomePlayMng.curChackHomeOwnerId);
        foreach(NewHomePlayInfo info in InfoCollection.Values)
        {
            int indexKey = indexCollection[info.HomeBuildingType];
            homeBtnCollection[indexKey].RefreshData(info);
        }
    }

    protected void SetSysOpenFun()
    {
        // Each shortcut's open state and locked hint text come from its SysOpenRef; a missing ref
        // leaves that button unchanged.
        SysOpenRef openRef;
        openRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Rank);
        if(openRef != null)
        {
            rankBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Rank), openRef.text);
        }
        openRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Mount);
        if (openRef != null)
        {
            mountButton.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Mount), openRef.text);
        }
        openRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Guild);
        if(openRef != null)
        {
            guildBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Guild), openRef.text);
        }
        openRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Pet);
        if(openRef != null)
        {
            petBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Pet), openRef.text);
        }
        // Red points depend on open state, so they are recalculated after it.
        SetRedPoint();
    }

    void SetRedPoint()
    {
        // Clearing first keeps the mount point off when the home is not the player's own or the
        // mount function cannot open.
        mountButton.SetRedPoint(false);
        guildBtn.SetRedPoint(false);
        petBtn.SetRedPoint(false);
        if(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Mount) && 
            GameCenter.newhomePlayMng.IsPlayerMySelf)
        {
            // && binds tighter than ||, so this lights when (can level up and feeding open) or a
            // mount unreal red point exists or (awaken open and an awaken red point exists).
            mountButton.SetRedPoint(GameCenter.mountMng.CurMountInfo.CanLevelUp 
                && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MountFeed) 
                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MountUnreal)
                || GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MountAwaken)
                && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MountAwaken));
        }
        if (guildBtn != null)
        {
            // Lit by any of three pairs: the guild info point with Guild openable, the dungeon
            // point with GuildDungeon openable, or the bless point with Guild openable.
            guildBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GuildInfo)
                && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Guild)
                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GuildDungeon)
                && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.GuildDungeon)
                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GuildBless)
                && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Guild));
        }
        if (petBtn != null)
        {
            petBtn.SetRedPoint(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Pet) &&
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Pet));
        }
    }

    void OpenRankWnd(GameObject go)
    {
        // Rank opens only when IsPlayerMySelf is true; otherwise client message 588 is shown.
        if(GameCenter.newhomePlayMng.IsPlayerMySelf)
        {
            if (GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Rank))
            {
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.HOME);
                // Saved as a truncated percent, so 0.376 becomes 37, for OnOpen to restore on
                // return.
                GameCenter.uIMng.HomeAutoSlideRate = (int)(slider.value * 100);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(588);
        }
    }

    void OpenGuildWnd(GameObject go)
    {
        // A guild id of 0 counts as no guild and sends the player to guild creation instead.
        if(GameCenter.guildMng.MyGuildInfo != null && GameCenter.guildMng.MyGuildInfo.guildId != 0)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDINFO, GUIType.HOME);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.HOME);
        }
    }

    void OpenPetWnd(GameObject go)
    {
        if(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Pet))
        {
            // Beyond being openable, the pet window needs reincarnationMng.GetTime to reach config
            // parameter 1204; otherwise message 765 reports that required value.
            if(GameCenter.reincarnationMng.GetTime >= ConfigMng.Instance.GetParaRef(1204).val)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.PET, GUIType.HOME);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(765, ConfigMng.Instance.GetParaRef(1204).val + "");
            }
        }
    }

    void OpenMountWnd(GameObject go)
    {
        if (GameCenter.newhomePlayMng.IsPlayerMySelf)
        {
            // Either the open condition or at least one recharge is enough to open the mount
            // window.
            if (GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Mount) || GameCenter.rechargeRewardMng.ChargeTimes >= 1)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.HOME);
                GameCenter.uIMng.HomeAutoSlideRate = (int)(slider.value * 100);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(588);
        }
    }

    void OnClickVlaue(GameObject go)
    {
        // Every entrance click records the slider position so OnOpen can restore it.
        GameCenter.uIMng.HomeAutoSlideRate = (int)(slider.value * 100);
    }
}
