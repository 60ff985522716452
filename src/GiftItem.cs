/*
 * Drives one gift slot in a reward popup. FillInfo places the slot, chooses which face shows and
 * tunes its position, scale and rotation tweens. FilpReward later turns it face up, fills its item
 * display and lights the effect for high qualities. FigureLocalPosition supplies the tween target
 * so slots sit centred row by row in firstGrid.
 */
using UnityEngine;

public class GiftItem : MonoBehaviour
{
    #region 公共变量
    //特效
    public GameObject effect;
    public UIGrid firstGrid;
    public GameObject front;
    public UISprite back;
    public float showDelay = 0.2f;
    #endregion

    #region 保护变量
    protected EquipmentInfo curInfo;
    #endregion

    #region 逻辑
    public void FillInfo(EquipmentInfo _info, PopoutGifts.PoPoutGiftsMode _mode, int _index, int _count, bool _isStopPlaying)
    {
        curInfo = _info;
        gameObject.SetActive(true);
        // The front shows at once in common mode or when playback is skipped; otherwise the back
        // covers the slot until it is flipped.
        bool isCurFront = _mode == PopoutGifts.PoPoutGiftsMode.CommonMode || _isStopPlaying;
        back.gameObject.SetActive(!isCurFront);
        TweenPosition tp = gameObject.GetComponent<TweenPosition>();
        if (tp != null)
        {
            if (_isStopPlaying)
            {
                // Zero durations make the tweens jump straight to their end state when playback is
                // skipped.
                tp.duration = 0;
                TweenScale ts = gameObject.GetComponent<TweenScale>();
                if (ts != null)
                {
                    ts.duration = 0;
                }
            }
            // Reward-box effect gifts and normal dungeon settlement keep their existing tween
            // target and parent; every other case gets a computed spot in firstGrid.
            if (GameCenter.inventoryMng.gifttype != GiftType.EffectRewardBox && !GameCenter.settlementMng.isSettleNormalDungeon)
                tp.to = FigureLocalPosition(_index, _count);
            TweenRotation tr = gameObject.GetComponent<TweenRotation>();
            if (tr != null)
            {
                // The flip waits for the move plus showDelay: a 0.3 second move with the default
                // 0.2 starts it at 0.5 seconds.
                tr.delay = (!isCurFront) ? tp.duration + showDelay : 0;
                if (_isStopPlaying)
                {
                    tr.duration = 0;
                }
            }
        }
        if (GameCenter.inventoryMng.gifttype != GiftType.EffectRewardBox && !GameCenter.settlementMng.isSettleNormalDungeon)
        {
            gameObject.transform.parent = firstGrid.transform;
        }
    }
    #endregion

    #region 翻奖
    public void FilpReward()
    {
        back.gameObject.SetActive(false);
        front.SetActive(true);
        // The card turns face up even without info; only the item fill and the effect are skipped.
        if (curInfo == null)
        {
            return;
        }
        ItemUI itemUI = null;
        itemUI = gameObject.GetComponentInChildren<ItemUI>();
        if (itemUI != null)
        {
            itemUI.FillInfo(curInfo);
            itemUI.ShowName();
        }
        PlayEff(gameObject, curInfo);
    }
    #endregion

    #region 播放光圈
    void PlayEff(GameObject go, EquipmentInfo _info)
    {
        Color color = SetParticalColor(_info);
        if (color != Color.clear)
        {
            effect.SetActive(true);
        }
    }

    /// <summary>
    /// Only qualities 6 and 7 return a non-clear colour, so PlayEff enables the effect for those
    /// alone.
    /// </summary>
    protected Color SetParticalColor(EquipmentInfo _info)
    {
        switch (_info.Quality)
        {
            case 1:
                return Color.clear;
            case 2:
                return Color.clear;
            case 3:
                return Color.clear;
            case 4:
                return Color.clear;
            case 5:
                return Color.clear;
            case 6:
                return Color.yellow;
            case 7:
                return Color.yellow;
            default:
                return Color.clear;
        }
    }
    #endregion

    #region 位置计算
    /// <summary>
    /// _curNum is 1-based. Rows that are not last are shifted by a fixed minus two cell widths,
    /// which centres five columns, while the last row is centred on its own item count. Rows step
    /// down by cellWidth from a top raised half a cell height per extra row. With maxPerLine 5 and
    /// 7 items, item 7 is row 2, column 2: x = cellWidth - cellWidth/2, y = cellHeight/2 -
    /// cellWidth.
    /// </summary>
    protected Vector3 FigureLocalPosition(int _curNum, int _count)
    {
        float curLine = (float)_curNum / firstGrid.maxPerLine;
        int curLineInt = Mathf.CeilToInt(curLine);
        int curCol = _curNum % firstGrid.maxPerLine == 0 ? firstGrid.maxPerLine : _curNum % firstGrid.maxPerLine;
        int countCol = _count % firstGrid.maxPerLine == 0 ? firstGrid.maxPerLine : _count % firstGrid.maxPerLine;
        float countLine = (float)_count / firstGrid.maxPerLine;
        int countLineInt = Mathf.CeilToInt(countLine);
        float sumX = 0;
        if (countLineInt - curLineInt > 0)
        {
            sumX = (-4 * (firstGrid.cellWidth / 2));
        }
        else
        {
            sumX = (-firstGrid.cellWidth / 2) * (countCol - 1);
        }
        float sumY = firstGrid.cellHeight / 2 * (countLineInt - 1);
        float included1 = (curCol - 1) * firstGrid.cellWidth + sumX;
        float included2 = -(curLineInt - 1) * firstGrid.cellWidth + sumY;
        return new Vector3(included1, included2, 0);
    }
    #endregion
}
