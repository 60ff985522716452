/*
 * Lets the player pick the heroes for the arena team: the top slots hold the team, and the grid
 * below holds the other acquired heroes. Clicking either side moves a hero across through
 * RefreshCurInfo. Opening asks for hero details and the current arena team, and each
 * OnSetArenaTeamEvent runs Refrsh to rebuild both lists. Confirming sends the team's Prof values
 * and sets IsActive, so the next answer closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class SetArenaTeamWnd : MonoBehaviour
{
    public UIButton closeBtn;
    public UIButton confirmFightBtn;

    public UIGrid canFightPoint;
    public MultipleHeroFightItem[] heroBtnColl = new MultipleHeroFightItem[3];
    public MultipleHeroSingleItem singlePrefab;

    public GameObject cantHeroObj;

    private List<NewEntourageInfo> curUsinglist = new List<NewEntourageInfo>();
    protected List<NewEntourageInfo> list = new List<NewEntourageInfo>();
    protected List<MultipleHeroSingleItem> items = new List<MultipleHeroSingleItem>();
    protected bool IsActive = false;

	void Awake ()
	{
	    if (closeBtn != null)
	    {
	        UIEventListener.Get(closeBtn.gameObject).onClick = (a) => { this.gameObject.SetActive(false); };
	    }

        if (confirmFightBtn != null)
        {
            UIEventListener.Get(confirmFightBtn.gameObject).onClick = ClickFight;
        }
	    
	}

    void OnEnable()
    {
        // IsActive is cleared on each open so the first team answer only fills the lists.
        IsActive = false;
        // Heroes count as got (IsActive) once their details come: asked here, as the heroes
        // window asks them.
        GameCenter.newentourageMng.C2S_EntourageAllList(NewEntourageActionType.ASKALLDETEILS);
        GameCenter.arenaMng.C2S_AsSetArenaInfo();
        // Subscribed in OnEnable and removed in OnDisable, so only an open window reacts to team
        // answers.
        GameCenter.arenaMng.OnSetArenaTeamEvent += Refrsh;
    }

    void OnDisable()
    {
        GameCenter.arenaMng.OnSetArenaTeamEvent -= Refrsh;
    }

    void Refrsh()
    {
        // Set by ClickFight: the answer to a confirm closes the window, and the lists are still
        // rebuilt after it.
        if (IsActive)
        {
            IsActive = false;
            this.gameObject.SetActive(false);
        }
        curUsinglist = GameCenter.arenaMng.listInfo;
        // The heroes got and not in the battle team (their details come before this answer);
        // those in the arena team leave the list below.
        list = GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist();
        // Heroes already in the arena team are taken out of the bottom list, so no hero shows on
        // both sides.
        for (int i = 0; i < curUsinglist.Count; i++)
        {
            if (list.Contains(curUsinglist[i]))
            {
                list.Remove(curUsinglist[i]);
            }
        }
        TopRefresh();
        BottomRefresh();
    }

    public void BottomRefresh()
    {

        if (cantHeroObj != null)
        {
            cantHeroObj.SetActive(list.Count <= 0);
        }
        // Pooled items are hidden with their toggles cleared, then reused in order; a new one is
        // made from singlePrefab only when the list outgrows the pool.
        for (int i = 0, len = items.Count; i < len; i++)
        {
            items[i].gameObject.SetActive(false);
            items[i].GetComponent<UIToggle>().value = false;
        }
        for (int i = 0, len = list.Count; i < len; i++)
        {
            if (items.Count <= i)
            {
                MultipleHeroSingleItem itemui = singlePrefab.CreatNew(canFightPoint.transform);
                if (itemui != null)
                {
                    items.Add(itemui);
                }
            }
            items[i].SetData(list[i], RefreshCurInfo);
            items[i].gameObject.SetActive(true);
        }
        if (canFightPoint != null)
        {
            canFightPoint.Reposition();
        }
    }

    public void TopRefresh()
    {
        for (int i = 0; i < heroBtnColl.Length; i++)
        {
            heroBtnColl[i].SetData(null, null);
        }
        // Every slot is cleared first; the team is placed only when it has at most three heroes
        // and no more than the slots, otherwise all slots stay empty.
        if (curUsinglist.Count <= 3 && curUsinglist.Count <= heroBtnColl.Length)
        {
            for (int i = 0; i < curUsinglist.Count; i++)
            {
                heroBtnColl[i].SetData(curUsinglist[i], RefreshCurInfo);
            }
        }
    }

    protected void RefreshCurInfo(NewEntourageInfo _info, bool _isAdd)
    {
        if (_isAdd)
        {
            // The team cap heronum comes from the config for the player's reincarnation count and
            // profession. With heronum 2 and two heroes already in, adding shows message 636 and
            // nothing moves.
            int hlps = ConfigMng.Instance.GetReincarnationNumRef(GameCenter.reincarnationMng.GetTime, GameCenter.curMainPlayer.Prof).heronum;

            if (curUsinglist.Count < hlps && hlps > 0)
            {
                curUsinglist.Add(_info);
                list.Remove(_info);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(636);

                
            }
        }
        else
        {
            curUsinglist.Remove(_info);
            list.Add(_info);
        }
        TopRefresh();
        BottomRefresh();
    }

    void ClickFight(GameObject go)
    {
        List<int> lists = new List<int>();
        
        for (int i = 0; i < curUsinglist.Count; i++)
        {
            lists.Add(curUsinglist[i].Prof);
        }
        if (!IsActive)
        {
            IsActive = true;         
        }

        GameCenter.arenaMng.C2S_SetArenaFightNum(lists);
    }
}
