/*
 * Pages a tall chapter map through three reused SingleMapItemCollection objects. Awake records the
 * scroll view's starting height and sizes the content at 1135 units per chapter. Each frame,
 * Update compares how far the view has been dragged with the last filled chapter. When the visible
 * index changes, FillData loads a window of three consecutive chapters into the three collections,
 * places each at its chapter height and moves the slider.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapUIContainer : MonoBehaviour
{
    private const int maxShowChatNum = 3;
    public UIWidget mapContent;//地图整张图片资源
    public UIScrollView uiItemScrollView;//地图滚动区域
    public UISlider sliderVal;
    private float scrollViewOriginPosY;//地图滚动区域初始化高度

    private int OldVisibleItemIdx = 0;
    private int TotalChpater = 0;//地图里面章节数量

    public SingleMapItemCollection SinglePrefab;
    private List<SingleMapItemCollection> mapItemsDic = new List<SingleMapItemCollection>();
    private void Awake()
    {
        scrollViewOriginPosY = uiItemScrollView.transform.localPosition.y;
        // The chapter count comes from the total number of normal dungeons, grouped eight to a
        // chapter.
        TotalChpater = GetChapterNum(ConfigMng.Instance.GetNormalDungeonTotal().Count);

        mapContent.height = 1135 * TotalChpater;

    }

    void Update()
    {
        ScrollManualUpdateItem();
    }
    /// <summary>
    /// Scrolls the manual update item.
    /// 手动计算可视区域内容。根据滚动区域的高度和地图内容的高度量。
    /// </summary>
    void ScrollManualUpdateItem()
    {
        float dragScrollViewY = uiItemScrollView.transform.localPosition.y;

        // This is the distance dragged below the starting position, and dragging above it counts
        // as 0. Example: with an origin of 0 and the view at -2500, the distance is 2500, and
        // 2500/1135 floors to index 2.
        float judgeScrollHeight = scrollViewOriginPosY >= dragScrollViewY ? scrollViewOriginPosY - dragScrollViewY : 0;
        //一张地图显示的高度
        int VisibleItemIdx = (int)Mathf.Floor(judgeScrollHeight / 1135);
        if (OldVisibleItemIdx == VisibleItemIdx)
        {
            return;
        }
        else
        {
            // Steps one chapter from the last filled one towards the visible index, so a long drag
            // catches up over several frames.
            int type = VisibleItemIdx < OldVisibleItemIdx ? OldVisibleItemIdx - 1 : OldVisibleItemIdx + 1;
            FillData(type);
        }
    }
    //设置每个刷新时的数据
    void RefreshInfo(int index)
    {
        // Converts a dungeon number into its chapter, eight per chapter, before filling.
        FillData(GetChapterNum(index));
    }
    //填充数据。(由章节的内容填充到item中)
    void FillData(int Chapter)
    {
        int minNum = 0;
        int maxNum = 0;

        // Keeps a window of three chapters inside 1..TotalChpater. The last chapter shows the two
        // before it, the first shows the two after it, and any other is centred. With 5 chapters,
        // chapter 5 fills 3..5 and chapter 1 fills 1..3, and these ends pin the slider to 1 and 0.
        if (Chapter == TotalChpater)
        {
            minNum = Chapter - 2;
            maxNum = Chapter;
            sliderVal.value = 1f;
        }
        else if (Chapter == 1)
        {
            minNum = Chapter;
            maxNum = Chapter + 2;
            sliderVal.value = 0f;
        }
        else
        {
            minNum = Chapter - 1;
            maxNum = Chapter + 1;
            // The chapter is taken as float so the division keeps its fraction for every middle
            // chapter.
            sliderVal.value = (float)Chapter / TotalChpater;
        }

        int idx = 0;

        for (int i = minNum; i <= maxNum; ++i)
        {
            List<DungeonRef> saveMsgList = ConfigMng.Instance.GetChapterDungonRef(i);
            // Collections are written only when the list holds exactly three, one per chapter of
            // the window, in order.
            if (mapItemsDic.Count == 3)
            {
                mapItemsDic[idx].SetData(saveMsgList);
                // Each collection sits at its chapter number times the 1135-unit chapter height.
                mapItemsDic[idx].transform.localPosition = new Vector3(0, i * 1135, 0);
                idx++;
            }
        }
        OldVisibleItemIdx = Chapter;

    }

    /// <summary>
    /// Divides by eight and rounds up: 16 gives 2, 17 gives 3 and 0 gives 0.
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

}
