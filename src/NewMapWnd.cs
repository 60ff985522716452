/*
 * Main map window that pages a chapter map like the scroll container, showing three chapters
 * through reused collections. It also shows a chapter reward hint, the sweep item count and reward
 * panels. OnOpen calls InitShow, which resets the panels, picks a starting dungeon and fills the
 * map around its chapter. After that, Update refills the map as the view is dragged, as long as
 * IsOpen is false. RefreshInfo clears that flag on open, and OnClose sets it again, which stops
 * the per-frame checks.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net;

public class NewMapWnd : GUIBase
{
    public UIWidget mapContent;//地图整张图片资源
    public UIScrollView uiItemScrollView;//地图滚动区域
    public UISlider sliderVal;
    private float scrollViewOriginPosY;//地图滚动区域初始化高度

    private int OldVisibleItemIdx = 0;
    private int TotalChpater = 0;//地图里面章节数量

    public UIButton chapterRewardBtn;//章节奖励按钮
    public UILabel desLab;//距离章节奖励描述字
    public GameObject getState;//章节奖励可领取提示
    public GameObject ChapterMap;//地图资源对象
    public UISlider chapterSlider;//距离章节奖励提示进度条
    public GameObject btnClose;//关闭按钮

    public UILabel SweptVolumeLab;//扫荡卷数量
    public UIButton SweptQuickBtn;//扫荡卷快捷购买

    public GameObject ChapterRewardObj;//章节奖励&扫荡界面
    public GameObject SweepRewardObj;//扫荡奖励面板
    public bool IsOpen = false;

    public List<SingleMapItemCollection> mapItemsDic=new List<SingleMapItemCollection>();
    void Awake()
    {
        // Marks the window as mutually exclusive and places it on the normal window layer.
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        scrollViewOriginPosY = uiItemScrollView.transform.localPosition.y;
        TotalChpater = GetChapterNum(ConfigMng.Instance.GetNormalDungeonTotal().Count);

        mapContent.height = 1135 * TotalChpater;

        // This handler is added in Awake, not in HandEvent, so it stays attached while the window
        // is closed.
        GameCenter.dungeonMng.OnOpenMapdungeoninfo += OpenSubWnd;

        if (btnClose != null)
        {
            UIEventListener.Get(btnClose.gameObject).onClick = delegate { TryClose(); };
        }
        if (chapterRewardBtn != null)
        {
            UIEventListener.Get(chapterRewardBtn.gameObject).onClick = ShowChapterReward;
        }
        if (SweptQuickBtn != null)
        {
            UIEventListener.Get(SweptQuickBtn.gameObject).onClick = delegate
            {
                // Opens the mall, with the main map passed as the second GUI type.
                GameCenter.uIMng.SwitchToUI(GUIType.MALL, GUIType.MAINMAP);
            };
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshSweepItem;
            GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPoint;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshSweepItem;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPoint;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        IsOpen = true;
        InitShow();
        UpdateRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // With the flag set, Update skips the scroll checks while the window is closed.
        IsOpen = true;
    }


    #region 滚动地图资源设置

    /// <summary>
    /// Divides by eight and rounds up, so dungeon 17 falls in chapter 3.
    /// </summary>
    int GetChapterNum(int _num)
    {
        int curChapter = 0;

        if (_num % 8 == 0)
        {
            curChapter = _num / 8;
        }
        else
        {
            curChapter = _num / 8 + 1;
        }
        return curChapter;
    }

    void RefreshInfo(int index)
    {
        // Clearing the flag lets Update follow the user's drags from here on.
        IsOpen = false;

        int curChapter = GetChapterNum(index);
        int curIndex = curChapter - 1;
        int totalChapter = TotalChpater - 1;
        // The slider runs from 1 at the first chapter to 0 at the last. Example: with 5 chapters,
        // chapter 3 gives 2/4 = 0.5, so the slider is at 0.5.
        float exe = (float)curIndex / (float)totalChapter;
        sliderVal.value = 1f - exe;
        FillData(curChapter);
    }

    void Update()
    {
        if (IsOpen == false)
        {
            ScrollManualUpdateItem();
        }
    }

    void ScrollManualUpdateItem()
    {
        float dragScrollViewY = uiItemScrollView.transform.localPosition.y;

        // Measures the drag below the start and floors it to a zero-based chapter index, 1135
        // units per chapter.
        float judgeScrollHeight = scrollViewOriginPosY >= dragScrollViewY ? scrollViewOriginPosY - dragScrollViewY : 0;

        int VisibleItemIdx = (int)Mathf.Floor(judgeScrollHeight / 1135);
        if (VisibleItemIdx == OldVisibleItemIdx)
        {
            return;
        }
        else
        {
            // Steps one index towards the visible one and adds 1, because FillData takes a
            // one-based chapter.
            int type1 = VisibleItemIdx > OldVisibleItemIdx ? OldVisibleItemIdx + 1 : OldVisibleItemIdx - 1;
            FillData(type1 + 1);
        }
    }

    void FillData(int Chapter)
    {
        int minNum = 0;
        int maxNum = 0;

        // Keeps the three-chapter window inside the map, as in MapUIContainer: the last chapter
        // shows the two before it and the first shows the two after it.
        if (Chapter == TotalChpater)
        {
            minNum = Chapter - 2;
            maxNum = Chapter;
        }
        else if (Chapter == 1)
        {
            minNum = Chapter;
            maxNum = Chapter + 2;
        }
        else
        {
            minNum = Chapter - 1;
            maxNum = Chapter + 1;
        }

        int idx = 0;

        for (int i = minNum; i <= maxNum; ++i)
        {
            List<DungeonRef> saveMsgList = ConfigMng.Instance.GetChapterDungonRef(i);
            // Collections are written only when exactly three are assigned, one per chapter of the
            // window.
            if (mapItemsDic.Count == 3)
            {
                mapItemsDic[idx].SetData(saveMsgList);
                mapItemsDic[idx].gameObject.SetActive(true);
                // Chapter 1 sits at height 0 and each later chapter 1135 units higher.
                mapItemsDic[idx].transform.localPosition = new Vector3(0, (i - 1) * 1135, 0);
                idx++;
            }

        }
        // Stored zero-based so that it compares directly with the index computed in
        // ScrollManualUpdateItem.
        OldVisibleItemIdx = Chapter - 1;
    }
    #endregion


    /// <summary>
    /// 初始化界面显示
    /// </summary>
    void InitShow()
    {
        if (ChapterMap != null)
        {
            ChapterMap.SetActive(true);
        }
        if (ChapterRewardObj != null)
        {
            ChapterRewardObj.SetActive(false);
        }
        if (SweepRewardObj != null)
        {
            SweepRewardObj.SetActive(false);
        }
        int dungeonId = 0;

        // A nonzero open index from the chapter manager takes priority; otherwise the map opens at
        // the player's current dungeon.
        if (GameCenter.chapterMng.CurOpenIndex != 0)
        {
            dungeonId = GameCenter.chapterMng.CurOpenIndex;
        }
        else
        {
            dungeonId = GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID;
        }
        RefreshInfo(dungeonId);

        RefreshSweepItem();

    }

    void UpdateRedPoint()
    {
        if (getState != null && desLab != null)
        {
            // A pending map red point shows the ready marker and hides the distance text, and
            // otherwise the reverse.
            getState.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Map));
            desLab.gameObject.SetActive(!GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Map));

            ChapterRef chapterRef = ConfigMng.Instance.GetChapterNumRef(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID);
            // Shows the chapter entry's guankaID minus the dungeons already passed. Example: a
            // guankaID of 16 and a DungeonID of 10 give 16 - 9 = 7.
            desLab.text = chapterRef.guankaID - (GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID - 1) + string.Empty;
        }
    }

    void RefreshSweepItem()
    {
        if (SweptVolumeLab != null)
        {
            string colorSymbol = null;
            // Counts items of type 8001 and prefixes an NGUI colour tag, using the first tag when
            // at least one is held and the second when none.
            if (GameCenter.inventoryMng.GetNumberByType(8001) > 0)
            {
                colorSymbol = "[00FF5AFF]";
            }
            else
            {
                colorSymbol = "[FF0000FF]";
            }
            SweptVolumeLab.text = colorSymbol + GameCenter.inventoryMng.GetNumberByType(8001).ToString();
        }
    }

    void ShowChapterReward(GameObject go)
    {
        if (ChapterRewardObj != null)
        {
            ChapterRewardObj.SetActive(true);
        }
    }
    /// <summary>
    /// Runs on the dungeon manager's map dungeon info event and shows the sweep reward panel.
    /// </summary>
    void OpenSubWnd()
    {
        if (SweepRewardObj != null)
        {
            SweepRewardObj.SetActive(true);
        }
    }
}
