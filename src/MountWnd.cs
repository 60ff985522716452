/*
 * Mount window with three sub-pages (change, feed, awaken) chosen by toggles, plus a skin list and
 * a 3D preview of the chosen mount. Opening simulates a click on the first toggle, then refreshes
 * the function-open labels, red-point tips and model. InitSubWndState and toggle clicks both lead
 * into SwitchSubWnd, which records the active page in type and rebuilds the skin list. HandEvent
 * binds and unbinds manager events as a pair, so tips, labels, list and model redraw when the
 * backpack, equipment, unlocks or chosen mount change. The skin list reuses MountChangeItem
 * instances kept in allItems by position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;





public class MountWnd : GUIBase
{
    /// <summary>
    /// Values 0 to 2 equal the toggle indices that SwitchSubWnd casts. NONE is 10000, so no index
    /// ever matches it, and the next switch is forced to run.
    /// </summary>
    public enum MountSubWnd
    {
		NONE=10000,
        CHANGEWND = 0,
        FEEDWND = 1,
        AWAKEN = 2,
    }

    public GameObject mountListObj;
    public UIGrid uiFather;
    public UITexture modelTexture;
    protected MountInfo curMountInfo;
    public GameObject feedTip;
    public GameObject eqTip;
    public GameObject awakenRedPoint;
    public UIButton CloseBtn;
    public GameObject changeBtn;
    public GameObject awakenTog;
    /// <summary>
    /// Skin entries keyed by list position: key 0 is the entry built with null data, and keys from
    /// 1 up hold ListMountIllusion in order. Entries are created once and refilled on later builds.
    /// </summary>
    protected Dictionary<int, MountChangeItem> allItems = new Dictionary<int, MountChangeItem>();
    /// <summary>
    /// Rebuilt on each ShowSkinList call: owned skins with the current one first, then the unowned
    /// ones appended from toGetList.
    /// </summary>
    protected List<MountIllusionRef> ListMountIllusion = new List<MountIllusionRef>();
    protected List<MountIllusionRef> toGetList = new List<MountIllusionRef>();
    //子界面切换
    public UIToggle[] toggles = new UIToggle[3];
    /// <summary>
    /// Active sub-page. OnClose resets it to NONE so that the next open does not hit the early
    /// return in SwitchSubWnd.
    /// </summary>
    protected MountSubWnd type = MountSubWnd.NONE;

    protected void Awake()
    {
        // Missing references are only logged, and Awake carries on.
        if (feedTip == null)
        {
            Debug.LogError("feedTip 预制引用为空");
        }

        if (eqTip == null)
        {
            Debug.LogError("eqTip 预制引用为空");
  
        }

        if (CloseBtn != null)
        {
            UIEventListener.Get(CloseBtn.gameObject).onClick = OnCloseWnd;
        }

        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] == null)
            {
                Debug.LogError("toggles 预制引用为空");
            }
        }

		mutualExclusion=true;
        layer = GUIZLayer.NORMALWINDOW;

        // Cached once. HandEvent hooks OnChange on this same instance and ShowSkinList compares
        // against its CurChangeID, so a later reassignment of mountMng.CurMountInfo is not
        // followed by this window.
        curMountInfo = GameCenter.mountMng.CurMountInfo;
    }

    protected override void OnOpen()
    {	
        base.OnOpen();

        if (toggles.Length > 0)
        {
            // SendMessage calls OnClick on every component of the first toggle's object, so it
            // acts like a user click that selects the first page.
            toggles[0].SendMessage("OnClick", toggles[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }

        //初始化系统开启
        SetSysOpenFun();

        ShowTip();

        ShowModel();
    }

    protected override void OnClose()
    {
        base.OnClose();

        type = MountSubWnd.NONE;

        // Detaches the preview camera's render target and the texture before the preview model is
        // cleared.
        if (modelTexture != null)
        {
            if (GameCenter.cameraMng != null && GameCenter.cameraMng.previewCamera != null)
                GameCenter.cameraMng.previewCamera.targetTexture = null;
            modelTexture.mainTexture = null;
        }

		GameCenter.previewManager.ClearModel ();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    /// <param name="_bind"></param>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Assignment rather than += replaces any earlier click handler on each toggle.
            for (int i = 0; i < toggles.Length; i++)
            {
                UIEventListener.Get(toggles[i].gameObject).onClick = SetToggle;
            }

            GameCenter.inventoryMng.OnBackpackUpdate += ShowTip;

            GameCenter.mountMng.OnMountEquipUpdate += ShowTip;

            GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;

            GameCenter.mainPlayerMng.UpdateRedPointFun += ShowTip;

            GameCenter.mountMng.OnCurChooseMountUpdate += ShowModel;

            // Hooked on the cached curMountInfo, so the unbind below has to run on that same
            // instance.
            curMountInfo.OnChange += ShowSkinList;

            GameCenter.mountMng.OnGetNewMountSkinUpdate += ShowSkinList;
        }
        else
        {
            // Each unsubscribe mirrors a subscription above. Leaving one out would keep this
            // window referenced by that manager's event.
            GameCenter.inventoryMng.OnBackpackUpdate -= ShowTip;

            GameCenter.mountMng.OnMountEquipUpdate -= ShowTip;

            GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;

            GameCenter.mainPlayerMng.UpdateRedPointFun -= ShowTip;

            GameCenter.mountMng.OnCurChooseMountUpdate -= ShowModel;

            curMountInfo.OnChange -= ShowSkinList;

            GameCenter.mountMng.OnGetNewMountSkinUpdate -= ShowSkinList;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // Maps the requested sub-GUI to its toggle index: MOUNTCHANGE to 0, MOUNTFEED to 1, AWAKEN
        // to 2. Any other value leaves the toggles untouched.
        switch (curSubGUIType)
        {
            case SubGUIType.MOUNTCHANGE:
                if (toggles[0] != null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.MOUNTFEED:
                 if (toggles[1] != null)
                 {
                     toggles[1].value = true;
                 }
                break;
            case SubGUIType.AWAKEN:
                if (toggles[2] != null)
                {
                    toggles[2].value = true;
                }
                break;
        }
        SwitchSubWnd();
    }

    /// <summary>
    /// 设置切换子窗口
    /// </summary>
    /// <param name="go"></param>
    void SetToggle(GameObject go)
    {
        SwitchSubWnd();
    }

    /// <summary>
    ///  切换到 坐骑升阶 或 坐骑换装 窗口
    /// </summary>
    private void SwitchSubWnd()
    {
        // The first toggle whose value is true decides the page, and if it equals the current type
        // nothing is rebuilt. If no toggle is on, type keeps its previous value and the switch
        // below acts on that, which does nothing for NONE.
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].value)
            {
                if (type == (MountSubWnd)i)
                {
                    return;
                }

                type = (MountSubWnd)i;
                break;
            }
        }

        switch (type)
        {
            case MountSubWnd.FEEDWND:
                // The list panel is hidden only on the feed page; the change and awaken pages show
                // it.
                mountListObj.SetActive(false);
                //坐骑升阶界面
                SwitchToSubWnd(SubGUIType.MOUNTFEED);
                ShowSkinList();
                break;
            case MountSubWnd.CHANGEWND:
                mountListObj.SetActive(true);
                SwitchToSubWnd(SubGUIType.MOUNTCHANGE);
                ShowSkinList();
                break;
            case MountSubWnd.AWAKEN:
                mountListObj.SetActive(true);
                SwitchToSubWnd(SubGUIType.AWAKEN);
                ShowSkinList();
                break;
        }
    }

    private void ShowTip()
    {
        // Tips update only when the Mount function can open and a current mount exists; otherwise
        // each tip keeps its last state.
        if (GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Mount) && GameCenter.mountMng.CurMountInfo != null){
            if (feedTip != null)
            {
                feedTip.SetActive(GameCenter.mountMng.CurMountInfo.CanLevelUp && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MountFeed));
            }

            if (eqTip != null)
            {
                eqTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MountUnreal));
            }
            if (awakenRedPoint != null)
            {
                awakenRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MountAwaken) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MountAwaken));
            }
        }
    }

    protected void SetSysOpenFun()
    {
        if (changeBtn != null)
        {
            // The button is visible while MountFeed is still closed, and its label shows the
            // configured opening text.
            changeBtn.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MountFeed));

            SysOpenRef openRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.MountFeed);

            changeBtn.GetComponent<UILabel>().text = openRef.text;
        }

        if (awakenTog != null)
        {
            // Same pattern for the awaken toggle, except that a missing config entry leaves the
            // label text as it was.
            awakenTog.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MountAwaken));
            SysOpenRef openRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.MountAwaken);
            if (openRef != null)
            {
                awakenTog.GetComponent<UILabel>().text = openRef.text;
            }
        }
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="_go"></param>
    private void OnCloseWnd(GameObject _go)
    {
        TryClose();
    }

    private void ShowSkinList()
    {
        if (uiFather != null)
        {
            // Entry 0 is always present with null data, and its awaken flag follows whether the
            // awaken page is active.
            if (!allItems.ContainsKey(0))
            {
                MountChangeItem item = MountChangeItem.CreateNew(uiFather.transform);
                item.SetData(null,type == MountSubWnd.AWAKEN);
                allItems[0] = item;
            }
            else
            {
                allItems[0].SetData(null, type == MountSubWnd.AWAKEN);
            }

            FDictionary allMountInfo = ConfigMng.Instance.GetMountIllusionRefTabel();
            if (allMountInfo == null)
            {
                Debug.LogError("获取坐骑幻化数据异常，小黄鸡");
                return;
            }
            ListMountIllusion.Clear();
            toGetList.Clear();
            MountIllusionRef curMountIllusion = null;
            // Splits the owned skins: the one matching CurChangeID is kept aside, and every other
            // one with a nonzero type joins ListMountIllusion.
            foreach (var vMount in GameCenter.mountMng.OwnSkinDic.Values)
            {
                MountIllusionRef temp = ConfigMng.Instance.GetMountIllusionRef((int)vMount.type);
                if ((int)vMount.type == curMountInfo.CurChangeID)
                {
                    curMountIllusion = temp;
                }
                else
                {
                    //有坐骑配置，没有的skinid无法获取
                    if (vMount.type != 0)
                    {
                        ListMountIllusion.Add(temp);
                    }
                }
            }

            // Each configured skin that is not in ListMountIllusion, is not the current one and
            // has a nonzero id goes to toGetList. The check is a linear scan, so its cost grows
            // with owned skins times configured skins.
            foreach (MountIllusionRef vMountTemp in allMountInfo.Values)
            {
                MountIllusionRef temp = vMountTemp;
                bool getd = false;
                for (int i = 0; i < ListMountIllusion.Count; i++)
                {
                    if (ListMountIllusion[i].id == temp.id)
                    {
                        getd = true;
                        break;
                    }
                }
                if (curMountInfo.CurChangeID == temp.id)
                {
                    getd = true;
                }
                if (!getd && temp.id != 0)
                {
                    toGetList.Add(temp);
                }
            }
            // Final order: owned skins sorted, the current skin inserted at the front when it is
            // known and nonzero, then unowned skins sorted and appended. Example: current 5, owned
            // 3 and 8, unowned 2 gives 5, then 3 and 8 in comparator order, then 2.
            ListMountIllusion.Sort(SortGetedMountInfo);

            if (curMountIllusion != null && curMountIllusion.id != 0)
                ListMountIllusion.Insert(0, curMountIllusion);

            toGetList.Sort(SortMountInfo);

            ListMountIllusion.AddRange(toGetList);

            // Position i goes to key i + 1; an item is created only when that key is absent and is
            // refilled otherwise.
            for (int i = 0; i < ListMountIllusion.Count; i++)
            {
                MountIllusionRef info = ListMountIllusion[i];
                if (!allItems.ContainsKey(i + 1))
                {
                    MountChangeItem item = MountChangeItem.CreateNew(uiFather.transform);
                    item.SetData(info, type == MountSubWnd.AWAKEN);
                    allItems[i + 1] = item;
                }
                else
                {
                    allItems[i + 1].SetData(info, type == MountSubWnd.AWAKEN);
                }
            }

            uiFather.Reposition();

            // With a nonzero CurChangeID, key 1 is clicked, which holds the current skin when it
            // was inserted at the front. With CurChangeID 0, the null-data entry at key 0 is
            // clicked.
            if (curMountInfo.CurChangeID != 0)
            {
                if (allItems.ContainsKey(1))
                {
                    allItems[1].SendMessage("OnClick", allItems[1].gameObject, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (allItems.ContainsKey(0))
            {
                allItems[0].SendMessage("OnClick", allItems[0].gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }	
    }

    private void ShowModel()
    {
        if (GameCenter.mountMng.CurChooseMountInfo != null)
        {
            // Builds a fresh MountInfo from the chosen mount's EID, the current mount's equipment
            // dictionary and the player, used only to preview the mount in the Idle animation.
            MountInfo mount = new MountInfo(GameCenter.mountMng.CurChooseMountInfo.EID, curMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);

            if (modelTexture != null)
            {
                GameCenter.previewManager.TryPreviewMount(mount, modelTexture,ActorAnimFSM.EventType.Idle);
            }
        }
    }
    /// <summary>
    /// Comparator for unowned skins: a larger amount of the resource named by hechengID comes
    /// first, then ascending sort. Example: resources 5 and 2 put the first one ahead (-1), and
    /// equal resources with sort 1 and 3 also put the first one ahead.
    /// </summary>
    protected int SortMountInfo(MountIllusionRef Info1, MountIllusionRef Info2)
    {
        if (GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)Info1.hechengID) > GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)Info2.hechengID))
        {
            return -1;
        }
        else if (GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)Info1.hechengID) < GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)Info2.hechengID))
        {
            return 1;
        }
        else
        {
            if (Info1.sort > Info2.sort)
            {
                return 1;
            }
            else if (Info1.sort < Info2.sort)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// Comparator for owned skins: skins that IsThisSkillCanAwaken accepts come first (a1 or a2 set
    /// to 1), then descending sort, so sort 7 precedes sort 3.
    /// </summary>
    protected int SortGetedMountInfo(MountIllusionRef Info1, MountIllusionRef Info2)
    {
        int a1=0;
        int a2=0;
        if (GameCenter.mountMng.OwnSkinDic.ContainsKey(Info1.id) && GameCenter.mountMng.IsThisSkillCanAwaken(GameCenter.mountMng.OwnSkinDic[Info1.id]))
        {
            a1 = 1;
        }
        if (GameCenter.mountMng.OwnSkinDic.ContainsKey(Info2.id) && GameCenter.mountMng.IsThisSkillCanAwaken(GameCenter.mountMng.OwnSkinDic[Info2.id]))
        {
            a2 = 1;
        }
        if (a1 > a2)
        {
            return -1;
        }
        else if (a1 < a2)
        {
            return 1;
        }
        else
        {
            if (Info1.sort > Info2.sort)
            {
                return -1;
            }
            else if (Info1.sort < Info2.sort)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
