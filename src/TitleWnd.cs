/*
 * Title tab: a list of titles, optionally filtered to owned ones, with a detail panel for the
 * selected title and a title-level panel with progress and level bonuses. ShowTitleList rebuilds
 * the pooled list items, sorts them in-use first, then owned, then the rest, and keeps one
 * selected; RefreshCurTitleInfo fills the detail panel and is handed to each item as its selection
 * callback. RefreshTitleLev loads the level config into levRef before ShowDetailAttr reads it. The
 * use button's gray state doubles as its enabled flag, so OnClickUse sends a request only for an
 * owned title that is not already in use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TitleWnd : SubWnd
{
    //头衔界面
    public UIToggle isChooseOwnTitle;
    public UIButton useTitle;
    public UIGrid titleFather;
    public TitleSingle titleSingle;

    //头衔信息
    public UISprite titleIcon;
    public UILabel titleLab;
    public UILabel levLab;
    public UILabel conditionDes;
    public UISpriteEx useSpEx;
    public UILabel titleTime;
    public UISlider levSlider;
    public UILabel levSliderLab;
    public PropUpUI baseProp;
    public UIGrid propGrid;
    public UIButton checkAttrBtn;

    //查看等级加成信息
    public GameObject attrObj;
    public UIButton closeAttrObjBtn;
    public PropUpUI detailBaseProp;
    public UIGrid detailPropGrid;

    /// <summary>
    /// The title shown in the detail panel; null when the filtered list is empty.
    /// </summary>
    private TitleInfo curInfo;
    private TitleLevRef levRef = null;

    private UIScrollView uiscroll;

    /// <summary>
    /// Pooled list items and prop rows are created on demand and hidden when not needed, never
    /// destroyed here.
    /// </summary>
    protected List<TitleSingle> titleItems = new List<TitleSingle>();
    private List<TitleInfo> TitleList = new List<TitleInfo>();
    protected List<PropUpUI> attrPropList = new List<PropUpUI>();
    protected List<PropUpUI> detailAttrPropList = new List<PropUpUI>();

    /// <summary>
    /// When set, the next ShowTitleList resets scroll and reselects the first entry; it starts true
    /// so the first open selects one.
    /// </summary>
    private bool isChangeTitleList = true;

    void Awake()
    {
        if (useTitle != null)
        {
            UIEventListener.Get(useTitle.gameObject).onClick = OnClickUse;
        }
        if (isChooseOwnTitle != null)
        {
            UIEventListener.Get(isChooseOwnTitle.gameObject).onClick = ChooseOwnTitle;
        }
        if (checkAttrBtn != null)
        {
            UIEventListener.Get(checkAttrBtn.gameObject).onClick = delegate(GameObject go)
            {
                attrObj.SetActive(true);
            };
        }
        if (closeAttrObjBtn != null)
        {
            UIEventListener.Get(closeAttrObjBtn.gameObject).onClick = delegate(GameObject go)
            {
                attrObj.SetActive(false);
            };
        }

        if (uiscroll == null)
        {
            // The scroll view is expected on the grid's parent.
            uiscroll = titleFather.transform.parent.GetComponent<UIScrollView>();
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (GameCenter.titleMng.CurUseTitle != null)
        {
            // Fills the detail panel with the worn title before the list refresh picks a
            // selection.
            RefreshCurTitleInfo(GameCenter.titleMng.CurUseTitle);
        }
        //如果已经打开刷新所有头衔状态
        ShowTitleList();
        //刷新当前头衔等级信息
        RefreshTitleLev();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.titleMng.RefreshState += ShowTitleList;
            GameCenter.titleMng.OnTitleLevUpdate += RefreshTitleLev;
        }
        else
        {
            GameCenter.titleMng.RefreshState -= ShowTitleList;
            GameCenter.titleMng.OnTitleLevUpdate -= RefreshTitleLev;
        }
    }

    protected void ShowTitleList()
    {
        // Hides every pooled item first so entries left from a longer previous list do not stay
        // visible.
        for (int i = 0, max = titleItems.Count; i < max; ++i)
        {
            titleItems[i].gameObject.SetActive(false);
        }

        List<TitleInfo> titleList = GameCenter.titleMng.TitleList;
        TitleList.Clear();

        // The owned-only toggle filters by IsOwn; otherwise the manager's full list is used.
        if (isChooseOwnTitle.value)
        {
            for (int i = 0, max = titleList.Count; i < max; ++i)
            {
                if (titleList[i].IsOwn)
                {
                    TitleList.Add(titleList[i]);
                }
            }
        }
        else
        {
            TitleList = titleList;
        }

        // An empty list clears the selection and returns with all items hidden and the detail
        // panel left as it was.
        if (TitleList.Count <= 0)
        {
            curInfo = null;
            return;
        }

        TitleList.Sort(SortTitleList);
        for (int i = 0, max = TitleList.Count; i < max; ++i)
        {
            // Grows the pool only when the list is longer than any earlier one.
            if (titleItems.Count <= i)
            {
                TitleSingle item = titleSingle.CreateNew(titleFather.transform);
                titleItems.Add(item);
            }

            titleItems[i].gameObject.SetActive(true);
            titleItems[i].FillInfo(TitleList[i], RefreshCurTitleInfo);
        }
        if (titleFather != null)
            titleFather.Reposition();

        // Scrolls to the top and sends OnClick to the first item as a tap would, so its own click
        // handler runs the selection.
        if (curInfo == null || isChangeTitleList)
        {
            if (TitleList.Count > 0)
            {
                if (uiscroll != null)
                {
                    uiscroll.SetDragAmount(0f, 0f, false);
                }
                titleItems[0].SendMessage("OnClick", titleItems[0].gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }

        //由系统控制事件
        if (curInfo != null)
        {
            // Syncs the toggles by ID so only the selected title's toggle is on after rebuilding.
            for (int i = 0, max = titleItems.Count; i < max; ++i)
            {
                if (titleItems[i].curInfo.ID == curInfo.ID)
                    titleItems[i].GetComponent<UIToggle>().Set(true);
                else
                    titleItems[i].GetComponent<UIToggle>().Set(false);
            }
            bool isUsed = (GameCenter.titleMng.CurUseTitle != null && GameCenter.titleMng.CurUseTitle.ID == curInfo.ID);
            if (useSpEx != null)
                useSpEx.IsGray = curInfo.IsOwn && !isUsed ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.gray;
        }
        isChangeTitleList = false;
    }

    protected void RefreshCurTitleInfo(TitleInfo _info)
    {
        curInfo = _info;

        if (titleIcon != null)
        {
            titleIcon.spriteName = _info.IconName;
            titleIcon.MakePixelPerfect();
        }

        if (titleLab != null)
        {
            titleLab.text = _info.Name;
        }

        if (conditionDes != null)
        {
            conditionDes.text = _info.Describe;
        }

        bool isUsed = (GameCenter.titleMng.CurUseTitle != null && GameCenter.titleMng.CurUseTitle.ID == _info.ID);
        if (useSpEx != null)
            useSpEx.IsGray = _info.IsOwn && !isUsed ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.gray;

        //时间
        if (_info.Time == 0)
        {
            if (titleTime != null) titleTime.text = ConfigMng.Instance.GetTextReplaceConfigRef(214).textReplace;
        }
        else
        {
            if (_info.IsOwn)
            {
                // Whole days come from integer division by 86400, for example 200000 gives 2
                // followed by text 215; under one day, such as 5000, gives text 216, then "1",
                // then text 215.
                if ((_info.Time / (3600 * 24)) > 0)
                {
                    if (titleTime != null) titleTime.text = (_info.Time / (3600 * 24)) + ConfigMng.Instance.GetTextReplaceConfigRef(215).textReplace;
                }
                else
                {
                    if (titleTime != null) titleTime.text = ConfigMng.Instance.GetTextReplaceConfigRef(216).textReplace + "1" + ConfigMng.Instance.GetTextReplaceConfigRef(215).textReplace;
                }
            }
            else
            {
                // For titles not owned, the raw Time value is shown with the same suffix.
                if (titleTime != null) titleTime.text = _info.Time + ConfigMng.Instance.GetTextReplaceConfigRef(215).textReplace;
            }
        }

        ////属性
        for (int i = 0, max = attrPropList.Count; i < max; ++i)
        {
            attrPropList[i].gameObject.SetActive(false);
        }
        // Reuses an existing prop row where one exists and instantiates a copy of baseProp for
        // each extra prop.
        for (int i = 0, max = curInfo.PropList.Count; i < max; ++i)
        {
            ProperSinger prop = new ProperSinger(curInfo.PropList[i].tag, curInfo.PropList[i].value);
            if (attrPropList.Count > i)
            {
                attrPropList[i].FillInfo(prop);
            }
            else
            {
                GameObject tmpOBJ = GameObject.Instantiate(baseProp.gameObject) as GameObject;
                // Reparenting keeps the copy's world transform, so local position and scale are
                // reset below before the grid lays it out.
                tmpOBJ.transform.parent = propGrid.transform;

                PropUpUI tmpPropUI = tmpOBJ.GetComponent<PropUpUI>();
                if (tmpPropUI != null)
                {
                    tmpPropUI.FillInfo(prop);
                    attrPropList.Add(tmpPropUI);
                }
            }
            attrPropList[i].transform.localPosition = Vector3.zero;
            attrPropList[i].transform.localScale = Vector3.one;
            attrPropList[i].gameObject.SetActive(true);
        }
        // Asks the grid to lay out the visible rows on its next update.
        if (propGrid != null) propGrid.repositionNow = true;
    }

    protected void RefreshTitleLev()
    {
        // levRef is read by ShowDetailAttr, so it has to be loaded before that call.
        levRef = ConfigMng.Instance.GetTitleLevRef(GameCenter.titleMng.titleLev);

        if (levLab != null)
        {
            levLab.text = GameCenter.titleMng.titleLev.ToString();
        }

        if (levSlider != null)
        {
            // Fill ratio of current exp to the level's needExp, for example 30 of 120 gives 0.25
            // and the label reads 30/120.
            levSlider.value = (float)GameCenter.titleMng.titleExp / (float)levRef.needExp;
        }

        if (levSliderLab != null)
        {
            levSliderLab.text = GameCenter.titleMng.titleExp + "/" + levRef.needExp;
        }

        ShowDetailAttr();
    }

    private void ShowDetailAttr()
    {
        for (int i = 0, max = detailAttrPropList.Count; i < max; ++i)
        {
            detailAttrPropList[i].gameObject.SetActive(false);
        }
        // Same pooling as the title props, drawing from the level config's prop list into the
        // detail grid.
        for (int i = 0, max = levRef.propList.Count; i < max; ++i)
        {
            ProperSinger prop = new ProperSinger(levRef.propList[i].tag, levRef.propList[i].value);
            if (detailAttrPropList.Count > i)
            {
                detailAttrPropList[i].FillInfo(prop);
            }
            else
            {
                GameObject tmpOBJ = GameObject.Instantiate(detailBaseProp.gameObject) as GameObject;
                tmpOBJ.transform.parent = detailPropGrid.transform;

                PropUpUI tmpPropUI = tmpOBJ.GetComponent<PropUpUI>();
                if (tmpPropUI != null)
                {
                    tmpPropUI.FillInfo(prop);
                    detailAttrPropList.Add(tmpPropUI);
                }
            }
            detailAttrPropList[i].transform.localPosition = Vector3.zero;
            detailAttrPropList[i].transform.localScale = Vector3.one;
            detailAttrPropList[i].gameObject.SetActive(true);
        }
        if (detailPropGrid != null) detailPropGrid.repositionNow = true;
    }

    public void OnClickUse(GameObject obj)
    {
        // Gray means not owned or already worn, so only the normal state sends the use request.
        if (useSpEx != null && useSpEx.IsGray == UISpriteEx.ColorGray.normal)
        {
            GameCenter.titleMng.C2S_UseTitle(curInfo.ID);
        }
    }

    protected void ChooseOwnTitle(GameObject go)
    {
        // Changing the filter forces a reselection from the top of the new list.
        isChangeTitleList = true;
        ShowTitleList();
    }

    protected int SortTitleList(TitleInfo Info1, TitleInfo Info2)
    {
        // Ranks each title 2 if in use, 1 if owned, 0 otherwise, and sorts higher ranks first;
        // equal ranks return 0, and List.Sort does not keep their order stable.
        int isUsed1 = 0, isUsed2 = 0;
        if (GameCenter.titleMng.CurUseTitle != null && GameCenter.titleMng.CurUseTitle.ID == Info1.ID)
        {
            isUsed1 = 2;
        }
        else if (Info1.IsOwn)
        {
            isUsed1 = 1;
        }
        if (GameCenter.titleMng.CurUseTitle != null && GameCenter.titleMng.CurUseTitle.ID == Info2.ID)
        {
            isUsed2 = 2;
        }
        else if (Info2.IsOwn)
        {
            isUsed2 = 1;
        }
        if (isUsed1 > isUsed2)
            return -1;
        else if (isUsed1 < isUsed2)
            return 1;
        return 0;
    }
}
