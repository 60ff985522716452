/*
 * Builds a window of suit tabs, one per entry in the head manager's LocalHeadData, and for the
 * selected suit shows its head icons, title, level, attribute list, lock tags and red-dot hints.
 * Awake asks the server for head and suit info and wires the decompose and suit-up buttons. OnOpen
 * reloads local data, rebuilds the tabs and fakes a click on the first tab. It then subscribes
 * Refresh to three update events, which OnClose removes. While a tab is filled, it redraws the
 * whole detail view if its id matches SelSuitId. Tab and icon GameObjects are pooled in SuitCache
 * and items and reused across refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerHeadIconUseWnd : SubWnd
{
    public GameObject SuitPerfab;
    public UIGrid SuitRoot;

    public UIScrollView sv;

    public PlayerHeadIconItem singlePlayerHeadIconItem;
    public UIGrid itemFatherGrid;
    
    public CommonListControl AttributeRoot;
    public SingleAttrItem attributePerfab;

    public UILabel suitNamel;
    public UILabel suitLev;
    public GameObject suitUpRed;
    
    public GameObject DecomposeBtn;
    public GameObject SuitBtn;

    public GameObject attrPart;
    public GameObject noAttrpart;

    public HeadLevUpPanel LevUpObj;
    public HeadDecomposePanel DecomposeObj;
    public HeadSuitPanel SuitObj;

    public GameObject activeSuitTag;
    public GameObject lockSuitTag;

    /// <summary>
    /// Reset on each open so the first tab built after opening can claim the selection while
    /// SelSuitId is still -1.
    /// </summary>
    bool initSel = false;

    protected List<GameObject> SuitCache = new List<GameObject>();
    protected List<PlayerHeadIconItem> items = new List<PlayerHeadIconItem>();
    /// <summary>
    /// -1 means no suit is selected; it is replaced by the first tab's suit id or by a tab click.
    /// </summary>
    int SelSuitId = -1;

    void Awake()
    {
        GameCenter.headSysMng.C2S_GetHeadInfo();
        GameCenter.headSysMng.C2S_HeadSuitInfo();
        UIEventListener.Get(DecomposeBtn).onClick = OnClickDecompose;
        UIEventListener.Get(SuitBtn).onClick = OnClickSuitUp;
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        initSel = false;
        GameCenter.headSysMng.InitLocalData();
        Refresh();
        // Sending OnClick to the first tab runs the listener that UpdateSuitPerfab attached, so
        // OnClickSuitTab selects that suit; DontRequireReceiver avoids an error if nothing handles
        // it.
        if (SuitCache.Count > 0)
        {
            SuitCache[0].SendMessage("OnClick", SuitCache[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }

        // Added after the first Refresh and paired with the removals in OnClose, so data pushed
        // while the window is open redraws the tabs.
        GameCenter.mainPlayerMng.OnMyHeadIconUpdate += Refresh;
        GameCenter.headSysMng.OnHeadListUpdate += Refresh;
        GameCenter.headSysMng.OnSuitListUpdate += Refresh;
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.mainPlayerMng.OnMyHeadIconUpdate -= Refresh;
        GameCenter.headSysMng.OnHeadListUpdate -= Refresh;
        GameCenter.headSysMng.OnSuitListUpdate -= Refresh;
    }

    void ShowIntroduce(PlayerHeadIconRef _data)
    {
        LevUpObj.UpdatePanel(_data);
    }

    /// <summary>
    /// Fills one suit tab with the config name for the suit's current level, its red dot, the
    /// selection bookkeeping and a click handler that carries the suit id; the data argument is not
    /// read, because heads are fetched again by suit id.
    /// </summary>
    void UpdateSuitPerfab(GameObject obj, int suitId,List<PlayerHeadIconRef> data)
    {
        UILabel nameAndLevelLabel = obj.transform.FindChild("Label").GetComponent<UILabel>();
        GameObject redObj = obj.transform.FindChild("red").gameObject;
        int suitLv = GameCenter.headSysMng.GetSuitLv(suitId);
        HeadSuitRef suitRef = ConfigMng.Instance.GetHeadSuitRef(suitId,suitLv);

        List<PlayerHeadIconRef> singleSuitHeads = GameCenter.headSysMng.GetHeadsBySuit(suitId);
        bool headRedCheck = false;

        // Stops at the first head in the suit whose upgrade check returns true, since one such
        // head is enough to light the tab's red dot.
        for(int i = 0;i< singleSuitHeads.Count; i++)
        {
            if (GameCenter.headSysMng.UpdateHeadUpRed(singleSuitHeads[i].id))
            {
                headRedCheck = true;
                break;
            }
        }

        // Because && binds tighter than ||, the dot shows when any head can level up, or when the
        // suit can level up and its config exists with a nonzero maxlv.
        redObj.SetActive(GameCenter.headSysMng.UpdateSuitUpRed(suitId) && suitRef != null && suitRef.maxlv != 0 || headRedCheck ? true : false);

        // With no config row the error names the suit id and level, and the tab keeps its previous
        // label, parameter and handler.
        if (suitRef == null)
        {
            Debug.LogError("HeadSuitRef is null ! "+ suitId + " lv "+ suitLv);
            return;
        }
        nameAndLevelLabel.text = suitRef.name;

        // Only the first tab built while nothing is selected takes the selection; initSel stops
        // later tabs in the same open from doing so.
        if (SelSuitId == -1 && !initSel)
        {
            initSel = true;
            SelSuitId = suitId;
        }

        // Every Refresh passes through here for the selected suit, so the detail panel is redrawn
        // along with the tabs.
        if (SelSuitId == suitId)
        {
            UpdateSuitSelect();
        }

        // The suit id is stored as the listener parameter and read back by OnClickSuitTab with an
        // int cast.
        UIEventListener.Get(obj).parameter = suitId;
        UIEventListener.Get(obj).onClick = OnClickSuitTab;
    }
    //refresh
    void Refresh()
    {
        UpdateSuit();
    }

    /// <summary>
    /// Hides all pooled tabs, then walks LocalHeadData in its enumeration order, reusing the cached
    /// tab at index count or cloning a new one. Example: 3 cached tabs and 5 suits reuse tabs 0-2
    /// and create 2 more; 5 cached tabs and 3 suits leave tabs 3-4 hidden.
    /// </summary>
    void UpdateSuit()
    {
        for (int i = 0, max = SuitCache.Count; i < max; i++)
            SuitCache[i].SetActive(false);

        int count = 0;
        foreach (var item in GameCenter.headSysMng.LocalHeadData)
        {
            if (SuitCache.Count > count)
            {
                SuitCache[count].SetActive(true);
                UpdateSuitPerfab(SuitCache[count], item.Key, item.Value);
            }
            else
            {
                GameObject go = null;
                go = UnityEngine.Object.Instantiate(SuitPerfab) as GameObject;
                // Reparenting under the grid and resetting local position and scale puts the clone
                // in grid space before Reposition lays it out.
                go.transform.parent = SuitRoot.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);

                if (go != null)
                {
                    UpdateSuitPerfab(go, item.Key, item.Value);
                    SuitCache.Add(go);
                }
            }

            count++;
        }

        SuitRoot.Reposition();
    }

    /// <summary>
    /// Uses the same pooling as UpdateSuit for head icons: hide all, then reuse or clone the
    /// template per entry. A null list leaves every icon hidden and skips the grid reposition.
    /// </summary>
    void UpdateHeads(List<PlayerHeadIconRef> _data)
    {
        for (int i = 0, max = items.Count; i < max; i++)
            items[i].gameObject.SetActive(false);


        if (_data == null)
            return;

        List<PlayerHeadIconRef> tmpdata = _data;
        for (int i = 0; i < tmpdata.Count; i++)
        {
            if (items.Count > i)
            {
                items[i].gameObject.SetActive(true);
                // Each icon gets ShowIntroduce as its callback, which hands the chosen head to the
                // level-up panel.
                items[i].SetData(tmpdata[i], ShowIntroduce);
            }
            else//new
            {
                GameObject tmpObj = null;
                tmpObj = UnityEngine.Object.Instantiate(singlePlayerHeadIconItem.gameObject) as GameObject;
                tmpObj.transform.parent = itemFatherGrid.transform;
                tmpObj.transform.localPosition = Vector3.zero;
                tmpObj.transform.localScale = Vector3.one;
                tmpObj.SetActive(true);
                PlayerHeadIconItem item = tmpObj.GetComponent<PlayerHeadIconItem>();

                if (item != null)
                {
                    item.SetData(tmpdata[i], ShowIntroduce);
                    items.Add(item);
                }
            }
        }

        if (itemFatherGrid != null)
            itemFatherGrid.Reposition();
    }

    /// <summary>
    /// The labels change only when the config lookup succeeds; otherwise they keep the previous
    /// suit's text.
    /// </summary>
    void UpdateTitle()
    {
        int suitLv = GameCenter.headSysMng.GetSuitLv(SelSuitId);
        HeadSuitRef suitRef = ConfigMng.Instance.GetHeadSuitRef(SelSuitId, suitLv);
        if (suitRef != null)
        {
            suitNamel.text = suitRef.name;
            suitLev.text = suitLv.ToString();
        }
    }

    /// <summary>
    /// Attributes for the selected suit at its current level are drawn through CommonListControl,
    /// with UpdateAttriItem filling each row.
    /// </summary>
    void UpdateSuitAttribute()
    {
        int suitLv = GameCenter.headSysMng.GetSuitLv(SelSuitId);
        List<AttributePair> attList = GameCenter.headSysMng.GetSuitAttribute(SelSuitId, suitLv);
        AttributeRoot.UpdateList<AttributePair>(attList, attributePerfab.gameObject, UpdateAttriItem, false, true);
    }
    
    void UpdateAttriItem(GameObject obj, AttributePair data)
    {
        SingleAttrItem item = obj.GetComponent<SingleAttrItem>();
        // The value is turned into text and the third field is left empty.
        ProperSinger tmp = new ProperSinger(data.tag, data.value.ToString(), string.Empty);
        item.FillInfo(tmp);
    }

    void UpdateSuitIsActive()
    {
        if (GameCenter.headSysMng.SuitIsActive(SelSuitId))
        {
            lockSuitTag.SetActive(false);
            activeSuitTag.SetActive(true);
        } else
        {
            lockSuitTag.SetActive(true);
            activeSuitTag.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws everything tied to SelSuitId: suit-up red dot, head icons, title, attribute area and
    /// lock tags.
    /// </summary>
    void UpdateSuitSelect()
    {

        int suitLv = GameCenter.headSysMng.GetSuitLv(SelSuitId);
        HeadSuitRef suitRef = ConfigMng.Instance.GetHeadSuitRef(SelSuitId, suitLv);

        // The suit-up dot needs both the manager's upgrade check and a nonzero maxlv in the config
        // for the current level.
        if (GameCenter.headSysMng.UpdateSuitUpRed(SelSuitId) && suitRef.maxlv != 0)
        {
            suitUpRed.SetActive(true);
        } else
        {
            suitUpRed.SetActive(false);
        }

        UpdateHeads(GameCenter.headSysMng.GetHeadsBySuit(SelSuitId));

        UpdateTitle();

        

        // Suit id 10 gets the no-attribute layout, with the attribute list and suit-up button
        // hidden, so UpdateSuitAttribute is not called for it.
        if(SelSuitId != 10)
        {
            attrPart.SetActive(true);
            noAttrpart.SetActive(false);
            SuitBtn.SetActive(true);
            UpdateSuitAttribute();
        } else
        {
            attrPart.SetActive(false);
            noAttrpart.SetActive(true);
            SuitBtn.SetActive(false);
        }

        UpdateSuitIsActive();
    }

    /// <summary>
    /// Selecting a tab redraws the detail view and scrolls the scroll view back to its start with
    /// SetDragAmount(0, 0).
    /// </summary>
    void OnClickSuitTab(GameObject obj)
    {
        int suitId = (int)UIEventListener.Get(obj).parameter;
        SelSuitId = suitId;
        UpdateSuitSelect();
        sv.SetDragAmount(0, 0, false);
    }

    void OnClickSuitUp(GameObject obj)
    {
        // Passes the current selection to the suit panel, which is -1 if no tab has been selected.
        SuitObj.UpdatePanel(SelSuitId);
    }

    void OnClickDecompose(GameObject obj)
    {
        DecomposeObj.UpdatePanel();
    }

    

}
