/*
 * Shows the entourage list for one quality tab at a time and keeps it in step with the entourage
 * manager. Awake binds every quality toggle to SwitchType and sends a click to the first toggle,
 * so the list is filled before the player touches anything. SwitchType reads the chosen toggle,
 * and Refesh runs whenever the manager reports a state change while the object is enabled. Both
 * rebuild every bucket list through UpdateItemData and then hand one combined list to heroPoint.
 * Each combined list runs in this order: in use, ready to activate, owned by fight value, then not
 * yet obtainable by soul count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class EntourageExampleSubWnd : MonoBehaviour
{
    /// <summary>
    /// The numeric values match positions in colorTogg, so toggle i selects (QualityType)i.
    /// </summary>
    public enum QualityType
    {
        Totle = 0,
        Red,
        Orange,
        purple,
        Blue,
    }

    /// <summary>
    /// The array index must follow the QualityType order: index 0 is the overview and indices 1 to
    /// 4 are Red, Orange, purple and Blue.
    /// </summary>
    public UIToggle[] colorTogg = new UIToggle[5];

    public UIScrollView heroScroll;
    public EntourageExampleUIContainer heroPoint;

    protected bool IsFirst;//是否第一次

    protected Dictionary<int, NewEntourageItem> allItems = new Dictionary<int, NewEntourageItem>();

    private int savedVisibleItemIdx;
    private int maxVisibleItemCnt = 6;

    protected List<NewEntourageInfo> fightList = new List<NewEntourageInfo>();
    protected List<NewEntourageInfo> gotList = new List<NewEntourageInfo>();//已获得，没有参与编队的英雄
    protected List<NewEntourageInfo> toGetList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量没有得到满足的

    protected List<NewEntourageInfo> activeList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量得到满足的
    protected List<NewEntourageInfo> redList = new List<NewEntourageInfo>();
    protected List<NewEntourageInfo> redGotList = new List<NewEntourageInfo>();//已获得，没有参与编队的英雄
    protected List<NewEntourageInfo> redToGetList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量没有得到满足的
    protected List<NewEntourageInfo> redActiveList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量得到满足的

    protected List<NewEntourageInfo> orangeList = new List<NewEntourageInfo>();
    protected List<NewEntourageInfo> orangeGotList = new List<NewEntourageInfo>();//已获得，没有参与编队的英雄
    protected List<NewEntourageInfo> orangeToGetList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量没有得到满足的
    protected List<NewEntourageInfo> orangeActiveList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量得到满足的

    protected List<NewEntourageInfo> purpleList = new List<NewEntourageInfo>();
    protected List<NewEntourageInfo> purpleGotList = new List<NewEntourageInfo>();//已获得，没有参与编队的英雄
    protected List<NewEntourageInfo> purpleToGetList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量没有得到满足的
    protected List<NewEntourageInfo> purpleActiveList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量得到满足的

    protected List<NewEntourageInfo> blueList = new List<NewEntourageInfo>();
    protected List<NewEntourageInfo> blueGotList = new List<NewEntourageInfo>();//已获得，没有参与编队的英雄
    protected List<NewEntourageInfo> blueToGetList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量没有得到满足的
    protected List<NewEntourageInfo> blueActiveList = new List<NewEntourageInfo>();//未获得的英雄需要的图纸数量得到满足的

    protected List<NewEntourageInfo> curList = new List<NewEntourageInfo>();

    /// <summary>
    /// Default enum value 0, so a fresh window starts on Totle, the overview.
    /// </summary>
    private QualityType curType = new QualityType();

    protected void Awake()
    {
        IsFirst = true;
        // The grid gets one slot for every entry in the manager's dictionary, which is the most
        // any tab can show.
        heroPoint.MaxGridCount = GameCenter.newentourageMng.EntourageDic.Count;
        for (int i = 0; i < colorTogg.Length; i++)
        {
            UIEventListener.Get(colorTogg[i].gameObject).onClick = SwitchType;
        }

        //注入一次事件，默认为真
        if (colorTogg.Length > 0)
        {
            // SendMessage reaches each component on the first toggle's object that has an OnClick
            // method, including the listener set just above, so SwitchType runs once at startup.
            colorTogg[0].SendMessage("OnClick", colorTogg[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnEnable()
    {
        // This is paired with the removal in OnDisable, so a hidden window does not rebuild lists
        // on manager updates.
        GameCenter.newentourageMng.OnEntrouageStateUpdate += Refesh;
    }

    private void OnDisable()
    {
        GameCenter.newentourageMng.OnEntrouageStateUpdate -= Refesh;
    }

    /// <summary>
    /// Rebuilds the data and redraws whichever tab curType names. Unlike SwitchType, it keeps the
    /// scroll position.
    /// </summary>
    private void Refesh()
    {
        UpdateItemData();

        switch (curType)//防止由编辑器直接播放造成其并不是默认的总览。
        {
            case QualityType.Totle:
                curType = QualityType.Totle;
                heroPoint.RefreshItems(fightList);
                break;
            case QualityType.Red:
                curType = QualityType.Red;
                heroPoint.RefreshItems(redList);
                break;
            case QualityType.Orange:
                curType = QualityType.Orange;
                heroPoint.RefreshItems(orangeList);
                break;
            case QualityType.purple:
                curType = QualityType.purple;
                heroPoint.RefreshItems(purpleList);
                break;
            case QualityType.Blue:
                curType = QualityType.Blue;
                heroPoint.RefreshItems(blueList);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Picks the first toggle whose value is true. If none is set, _type stays Totle. Then the
    /// method shows that tab and scrolls back to the start.
    /// </summary>
    protected void SwitchType(GameObject _go)
    {
        savedVisibleItemIdx = 0;
        UpdateItemData();

        QualityType _type = QualityType.Totle;
        for (int i = 0; i < colorTogg.Length; i++)
        {
            if (colorTogg[i].value)
            {
                _type = (QualityType)i;
                break;
            }
        }
        switch (_type)
        {
            case QualityType.Totle:
                curType = QualityType.Totle;
                heroPoint.RefreshItems(fightList);
                break;
            case QualityType.Red:
                curType = QualityType.Red;
                heroPoint.RefreshItems(redList);
                break;
            case QualityType.Orange:
                curType = QualityType.Orange;
                heroPoint.RefreshItems(orangeList);
                break;
            case QualityType.purple:
                curType = QualityType.purple;
                heroPoint.RefreshItems(purpleList);
                break;
            case QualityType.Blue:
                curType = QualityType.Blue;
                heroPoint.RefreshItems(blueList);
                break;
            default:
                break;
        }
        if (heroScroll != null)
        {
            // Setting the drag amount near zero moves the scroll view to the start of the newly
            // shown list.
            heroScroll.SetDragAmount(0.001f, 0, false);
        }
        
    }
    //索引值属于管理实例，而个别属性不可修改，这些是需要置空的
    private void UpdateItemData()
    {
        // Every list is rebuilt from scratch on each call, because the concatenations below append
        // into the base lists. Without the clears, entries would pile up on every refresh.
        curList.Clear();
        fightList.Clear();
        redList.Clear();
        orangeList.Clear();
        purpleList.Clear();
        blueList.Clear();

        gotList.Clear();
        redGotList.Clear();
        orangeGotList.Clear();
        purpleGotList.Clear();
        blueGotList.Clear();

        toGetList.Clear();
        redToGetList.Clear();
        orangeToGetList.Clear();
        purpleToGetList.Clear();
        blueToGetList.Clear();

        activeList.Clear();
        redActiveList.Clear();
        orangeActiveList.Clear();
        purpleActiveList.Clear();
        blueActiveList.Clear();

        FDictionary _allItems = GameCenter.newentourageMng.EntourageDic;
        foreach (NewEntourageInfo _info in _allItems.Values)
        {
            // Entries with an empty Assetname are left out of every list.
            if (_info.Assetname == string.Empty)
            {
                continue;
            }

            // The tests run in order and the first match wins. Example: IsActive false with
            // CurSoulNum 30 and NeedSoulNum 30 goes to activeList. IsActive true with IsUsing
            // false goes to gotList. IsUsing true goes to fightList. Anything left, such as not
            // active with 12 of 30 souls, goes to toGetList.
            if (!_info.IsActive && _info.CurSoulNum >= _info.NeedSoulNum)
            {
                activeList.Add(_info);
            }
            else if (_info.IsActive && !_info.IsUsing)
            {
                gotList.Add(_info);
            }
            else if(_info.IsUsing)
            {
                fightList.Add(_info);
            }
            else
            {
                toGetList.Add(_info);
            }

            // The same four-way test is repeated per quality: 6 fills the red lists, 5 orange, 4
            // purple and 3 blue. Any other quality appears only in the overview lists.
            switch (_info.quility)
            {
                case 6:
                    if (!_info.IsActive && _info.CurSoulNum >= _info.NeedSoulNum)
                    {
                        redActiveList.Add(_info);
                    }
                    else if (_info.IsActive && !_info.IsUsing)
                    {
                        redGotList.Add(_info);
                    }
                    else if (_info.IsUsing)
                    {
                        redList.Add(_info);
                    }
                    else
                    {
                        redToGetList.Add(_info);
                    }
                    break;
                case 5:
                    if (!_info.IsActive && _info.CurSoulNum >= _info.NeedSoulNum)
                    {
                        orangeActiveList.Add(_info);
                    }
                    else if (_info.IsActive && !_info.IsUsing)
                    {
                        orangeGotList.Add(_info);
                    }
                    else if (_info.IsUsing)
                    {
                        orangeList.Add(_info);
                    }
                    else
                    {
                        orangeToGetList.Add(_info);
                    }
                    break;
                case 4:
                    if (!_info.IsActive && _info.CurSoulNum >= _info.NeedSoulNum)
                    {
                        purpleActiveList.Add(_info);
                    }
                    else if (_info.IsActive && !_info.IsUsing)
                    {
                        purpleGotList.Add(_info);
                    }
                    else if (_info.IsUsing)
                    {
                        purpleList.Add(_info);
                    }
                    else
                    {
                        purpleToGetList.Add(_info);
                    }
                    break;
                case 3:
                    if (!_info.IsActive && _info.CurSoulNum >= _info.NeedSoulNum)
                    {
                        blueActiveList.Add(_info);
                    }
                    else if (_info.IsActive && !_info.IsUsing)
                    {
                        blueGotList.Add(_info);
                    }
                    else if (_info.IsUsing)
                    {
                        blueList.Add(_info);
                    }
                    else
                    {
                        blueToGetList.Add(_info);
                    }
                    break;
                default:
                    break;
            }
        }

        // Only the owned and the not-yet-obtainable groups are sorted. The appends then chain the
        // groups, so fightList ends as using, active, got, toGet. The ready-to-activate and in-use
        // groups keep the manager's iteration order.
        gotList.Sort(EntourageComparer.Instance);
        toGetList.Sort(EntourageNotGetComparer.Instance);
        gotList.AddRange(toGetList);
        activeList.AddRange(gotList);
        fightList.AddRange(activeList);

        // Each quality repeats the same chain, so redList, orangeList, purpleList and blueList end
        // up in the same four-group order.
        redGotList.Sort(EntourageComparer.Instance);
        redToGetList.Sort(EntourageNotGetComparer.Instance);
        redGotList.AddRange(redToGetList);
        redActiveList.AddRange(redGotList);
        redList.AddRange(redActiveList);

        orangeGotList.Sort(EntourageComparer.Instance);
        orangeToGetList.Sort(EntourageNotGetComparer.Instance);
        orangeGotList.AddRange(orangeToGetList);
        orangeActiveList.AddRange(orangeGotList);
        orangeList.AddRange(orangeActiveList);

        purpleGotList.Sort(EntourageComparer.Instance);
        purpleToGetList.Sort(EntourageNotGetComparer.Instance);
        purpleGotList.AddRange(purpleToGetList);
        purpleActiveList.AddRange(purpleGotList);
        purpleList.AddRange(purpleActiveList);

        blueGotList.Sort(EntourageComparer.Instance);
        blueToGetList.Sort(EntourageNotGetComparer.Instance);
        blueGotList.AddRange(blueToGetList);
        blueActiveList.AddRange(blueGotList);
        blueList.AddRange(blueActiveList);
    }

    /// <summary>
    /// Orders owned entourages by FightValue from high to low. It is reached through a lazily
    /// created shared instance.
    /// </summary>
    public class EntourageComparer : IComparer<NewEntourageInfo>
    {
        private static EntourageComparer instance = null;

        private EntourageComparer()
        {
        }

        public static EntourageComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EntourageComparer();
                }
                return instance;
            }
        }


        public int Compare(NewEntourageInfo _x, NewEntourageInfo _y)
        {
            // A null on either side logs an error and counts as equal, so sorting continues.
            if (_x == null || _y == null)
            {
                Debug.LogError("排序失败");
                return 0;
            }
            if (_x != null && _y != null)
            {
                // The arguments are compared in reverse (y against x) to get descending order.
                // Example: FightValue 900 sorts before 500.
                int result = _y.FightValue.CompareTo(_x.FightValue);
                if (result != 0)
                {
                    return result;
                }
                return result;
            }

            return 0;
        }
    }

    /// <summary>
    /// Orders not-yet-obtainable entourages by CurSoulNum from high to low, then by IndexID from
    /// low to high.
    /// </summary>
    public class EntourageNotGetComparer : IComparer<NewEntourageInfo>
    {
        private static EntourageNotGetComparer instance = null;

        private EntourageNotGetComparer()
        {
        }

        public static EntourageNotGetComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EntourageNotGetComparer();
                }
                return instance;
            }
        }

        public int Compare(NewEntourageInfo _x, NewEntourageInfo _y)
        {
            if (_x == null || _y == null)
            {
                Debug.LogError("排序失败");
                return 0;
            }
            if (_x != null && _y != null)
            {
                // Example: 10 souls sorts before 5. With equal souls, IndexID 3 sorts before
                // IndexID 7.
                int result = _y.CurSoulNum.CompareTo(_x.CurSoulNum);
                if (result != 0)
                {
                    return result;
                }
                result = _x.IndexID.CompareTo(_y.IndexID);
                if (result != 0)
                {
                    return result;
                }
                return result;
            }

            return 0;
        }
    }
}
