/*
 * Shows the commander slot of a gold field and lets the home's owner open a list of acquired
 * heroes that are not yet in use. Refresh runs on open and on each info event. It re-reads the
 * selection, sets IsEqual when there is exactly one commander, fills the slot widgets and then
 * calls FillInfo. FillInfo rebuilds the list from a pool of item objects in heroItemCollection,
 * creating extra ones with CreateNew when the list is longer than the pool. The add button opens
 * the list only for the player's own home.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldMineFieldHeroEnterSubWnd : SubWnd {

    [Header("入驻显示部分")]
    public UILabel heroNameLab;

    public ItemUI heroItem;

    public UIButton mySelfAddBtn;

    /// <summary>
    /// 没有任何指挥官时候的显示加号
    /// </summary>
    public GameObject addIcon;
    
    public UILabel commanderFightLab;

    public UILabel bonusLab;

    [Header("英雄入驻入驻列表部分")]
    public GameObject heroListPanel;

    public HomeMatirailHeroItem mainHeroItem;

    public HomeMatirailHeroItem singeleHeroItemPrefab;

    public UIGrid heroItemPoint;

    public UIButton closeBtn;

    public GameObject heroTips;

    protected NewHomePlayInfo curinfo;

    /// <summary>
    /// Pooled list items are only ever appended here; FillInfo hides the ones not needed instead of
    /// destroying them.
    /// </summary>
    protected List<HomeMatirailHeroItem> heroItemCollection = new List<HomeMatirailHeroItem>();

    /// <summary>
    /// True when there is exactly one commander. It is set in Refresh and read by FillInfo, so
    /// FillInfo uses the value from the last Refresh.
    /// </summary>
    private bool IsEqual;

    void Awake() {
        if (mySelfAddBtn != null)
        {
            UIEventListener.Get(mySelfAddBtn.gameObject).onClick = OnEnterDisplay;
        }
   
        if(closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (a) =>
            {
                heroListPanel.SetActive(false);
            };
        }
    }

   protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += Refresh;
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= Refresh;
        }
    }

    protected override void OnOpen()
    {
        // The list is hidden before base.OnOpen, so every opening starts with it closed.
        heroListPanel.SetActive(false);
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void OnEnterDisplay(GameObject go)
    {
        // A player who is not the owner only gets an error logged; the list stays closed.
        if (GameCenter.newhomePlayMng.IsPlayerMySelf)
        {
            RefrshHeroSettledInfo();
        }
        else
        {
            Debug.LogError("你又不是指挥官 别瞎点 找你自己的位置去！！！！！");
        }
    }

    private void Refresh()
    {
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;

        if (curinfo == null) return;

        IsEqual = curinfo.CommanderList.Count == 1 ? true : false;
        EntourageRef entorageRef = null;

        if (IsEqual)
        {
            // hero_id is cast to int to look up the hero's config row.
            entorageRef = ConfigMng.Instance.GetEntourageRef((int)curinfo.CommanderList[0].hero_id);
        }

        if (addIcon != null)
        {
            addIcon.SetActive(!IsEqual);
        }

        if (mySelfAddBtn != null)
        {
            mySelfAddBtn.isEnabled = GameCenter.newhomePlayMng.IsPlayerMySelf ? true : false;
        }

        if (heroItem != null)
        {
            heroItem.gameObject.SetActive(IsEqual);
            if (entorageRef != null)
            {
                // The slot icon is a preview item built from the row's needSoulId.
                EquipmentInfo eInfo = new EquipmentInfo(entorageRef.needSoulId, EquipmentBelongTo.PREVIEW, 0);
                heroItem.FillInfo(eInfo);
            }
        }

        if (heroNameLab != null)
        {
            heroNameLab.gameObject.SetActive(IsEqual);
            if (entorageRef != null)
            {
                heroNameLab.text = entorageRef.petname;
            }
        }

        if (commanderFightLab != null)
        {
            if (IsEqual)
            {
                commanderFightLab.text = curinfo.CommanderList[0].fighting.ToString();
            }
            else
                commanderFightLab.text = "0";
        }

        if (bonusLab != null)
        {
            if (IsEqual)
            {
                bonusLab.text = "[b]" + curinfo.CommanderList[0].add_ratio / 100f + "%";
            }
            else
                bonusLab.text = "0.0%";
        }

        FillInfo();
    }

    private void FillInfo()
    {
        if (mainHeroItem != null)
        {
            mainHeroItem.gameObject.SetActive(false);
            // The main hero entry shows only when viewing one's own home and there is one
            // commander.
            if (GameCenter.newhomePlayMng.curChackHomeOwnerId == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID
                && IsEqual)
            {
                mainHeroItem.gameObject.SetActive(true);
                mainHeroItem.SetDataMain(curinfo.CommanderList[0]);
            }
        }

        // Every pooled item is hidden first; the loop below reactivates as many as the list needs.
        for (int i = 0; i < heroItemCollection.Count; i++)
        {
            heroItemCollection[i].gameObject.SetActive(false);
        }

        List<NewEntourageInfo> entList= GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist();

        if(heroTips != null)
        {
            // The tip shows when there are no unused heroes.
            heroTips.SetActive(entList.Count <= 0 ? true : false);
        }

        for (int i = 0; i < entList.Count; i++)
        {
            // The list is longer than the pool, so a new item is created. For example, with a pool
            // of 3 and 5 heroes, items 0–2 are reused and 3–4 are created.
            if (heroItemCollection.Count <= i)
            {
                HomeMatirailHeroItem newHero = CreateNew();
                newHero.SetData(entList[i]);
                heroItemCollection.Add(newHero);
            }
            else
            {
                heroItemCollection[i].gameObject.SetActive(true);
                heroItemCollection[i].SetData(entList[i]);
            }
        }
        if(heroItemPoint != null)
        {
            // The grid is repositioned after items are shown, hidden or added.
            heroItemPoint.Reposition();
        }
    }

    private void RefrshHeroSettledInfo()
    {
        if (heroListPanel != null)
        {
            heroListPanel.SetActive(true);
        }
        FillInfo();
    }

    private HomeMatirailHeroItem CreateNew()
    {
        GameObject heroShow = null;
        heroShow = Instantiate(singeleHeroItemPrefab.gameObject);
        // The copy is parented under the grid at local origin and unit scale. If the prefab lacks
        // the component, it is added.
        heroShow.transform.parent = heroItemPoint.transform;
        heroShow.SetActive(true);
        heroShow.transform.localPosition = Vector3.zero;
        heroShow.transform.localScale = Vector3.one;
        HomeMatirailHeroItem singleItem = heroShow.GetComponent<HomeMatirailHeroItem>();
        if (singleItem == null)
        {
            singleItem = heroShow.AddComponent<HomeMatirailHeroItem>();
        }

        return singleItem;
    }
}
