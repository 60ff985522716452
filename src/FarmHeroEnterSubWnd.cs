/*
 * Shows the commander hero stationed at the selected home and lets the owner open a list of unused
 * heroes to pick from. Refresh runs on open and on each home-info event. It reads the selected
 * info, treats exactly one commander as recruited, fills the name, icon, fighting power and bonus
 * labels, and then calls FillInfo. FillInfo shows the commander entry only on the main player's
 * own home, and it reuses pooled hero items for the unused-hero list, creating new ones from the
 * prefab only when the pool is too short. Clicking the own slot opens the list panel when the
 * viewer is the owner.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class FarmHeroEnterSubWnd : SubWnd
{
    [Header("入驻显示部分")]
    public UILabel heroNameLab;
    public ItemUI heroItem;
    public UIButton mySelfAddBtn;//真正招募动作 点击自身位置  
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
    protected List<HomeMatirailHeroItem> heroItemCollection = new List<HomeMatirailHeroItem>();
    bool IsEqual;//是否招募
    void Awake()
    {
        if (mySelfAddBtn != null)
        {
            UIEventListener.Get(this.mySelfAddBtn.gameObject).onClick = OnEnterDisplay;//真正招募动作
        }
        if (closeBtn != null)
        {
            // Closing only hides the list panel; the pooled items stay for reuse.
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject a) { this.heroListPanel.SetActive(false); };
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind == true)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += Refresh;//刷新信息
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= Refresh;

        }
    }
    protected override void OnOpen()
    {
        // The list panel is hidden before refreshing, so each open starts with the list closed.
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
        if (GameCenter.newhomePlayMng.IsPlayerMySelf)
        {
            //刷新英雄列表信息
            RefrshHeroSettledInfo();
        }
        else
        {
            Debug.LogError("你又不是指挥官 别瞎点 找你自己的位置去！！！！！");
        }
    }

    #region 刷新信息---入驻按钮状态区分 
    private void Refresh()
    {
        
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;
        // With no selection nothing is changed, and the previous display stays as it was.
        if(curinfo==null)
        { return; }

        IsEqual = (curinfo.CommanderList.Count == 1) ? true : false;
        EntourageRef entourageRef = null;
        if (IsEqual == true)
        {
             // The config lookup takes an int id, so hero_id is cast here.
             entourageRef = ConfigMng.Instance.GetEntourageRef((int)curinfo.CommanderList[0].hero_id) ;
        }


        if (addIcon!=null)
        {
            // The plus icon is shown only while the slot is empty.
            addIcon.SetActive(!IsEqual);//招满利按钮关闭加号
        }

        if (mySelfAddBtn != null)
        {
            // Only the home owner can press the slot; for others it stays disabled.
            mySelfAddBtn.isEnabled = GameCenter.newhomePlayMng.IsPlayerMySelf;
        }

        if (heroItem != null)
        {
            heroItem.gameObject.SetActive(IsEqual);
            if (entourageRef!=null)
            {
                // The hero icon is drawn from the config's needSoulId as a preview item.
                EquipmentInfo leader = new EquipmentInfo(entourageRef.needSoulId, EquipmentBelongTo.PREVIEW);
                heroItem.FillInfo(leader);
            }
            
        }

        if (heroNameLab != null)
        {
            heroNameLab.gameObject.SetActive(IsEqual);
            if (entourageRef != null)
            {
                heroNameLab.text = entourageRef.petname;
            }
        }

        if (commanderFightLab != null)
        {
            if (IsEqual == true)
                commanderFightLab.text = curinfo.CommanderList[0].fighting.ToString();
            else
                commanderFightLab.text = "0";
        }
        if (bonusLab != null)
        {
            if (IsEqual == true)
                bonusLab.text = "[b]" + (float)curinfo.CommanderList[0].add_ratio/100 + "%";
            else
                bonusLab.text = "0.0%";
        }

        FillInfo();
    }

    private void FillInfo()
    {
        //指挥官显示
        if (mainHeroItem!=null)
        {
            mainHeroItem.gameObject.SetActive(false);
            // The commander entry is shown only when the checked home belongs to the main player
            // and a commander is stationed.
            if (GameCenter.newhomePlayMng.curChackHomeOwnerId == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID && IsEqual == true)
            {
                mainHeroItem.gameObject.SetActive(true);
                mainHeroItem.SetDataMain(curinfo.CommanderList[0]);
            }
        }
        
        // All pooled items are hidden first, so extras beyond the new list stay hidden, e.g. 5
        // pooled and 3 unused heroes leave 3 reused and 2 hidden.
        for (int i = 0; i < heroItemCollection.Count; i++)
        {
            heroItemCollection[i].gameObject.SetActive(false);
        }
        List<NewEntourageInfo> tempList = GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist();
        if (heroTips != null)
            heroTips.SetActive(tempList.Count <= 0);
        for (int i = 0; i < tempList.Count; i++)
        {
            if (heroItemCollection.Count<= i)
            {
                HomeMatirailHeroItem tempitem = CreateNew();
                tempitem.SetData(tempList[i]);
                heroItemCollection.Add(tempitem);
            }
            else
            {
                //同步
                heroItemCollection[i].gameObject.SetActive(true);
                heroItemCollection[i].SetData(tempList[i]);
            }

        }
        if (heroItemPoint != null)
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

        GameObject matirial= null;
        // Each new item is placed under the grid with its local position and scale reset, and gets
        // the component added if the prefab lacks it.
        matirial = Instantiate(singeleHeroItemPrefab.gameObject) as GameObject;
        matirial.transform.parent = heroItemPoint.transform;
        matirial.SetActive(true);
        matirial.transform.localPosition = Vector3.zero;
        matirial.transform.localScale = Vector3.one;
        HomeMatirailHeroItem tempHMHI = matirial.GetComponent<HomeMatirailHeroItem>();
        if (tempHMHI == null)
        {
            tempHMHI = matirial.AddComponent<HomeMatirailHeroItem>();
        }
        return tempHMHI;
    }





    #endregion
}
