/*
 * Shows the current stride arena ranking and, beside it, the player's own entry. The player's
 * entry covers season wins, dan, head, name, honor progress toward the next dan, server and rank.
 * The list refreshes on enable and on OnStrideArenaRankListEvent, and the worship red point
 * refreshes on enable and on UpdateRedPointFun. Setdata rebuilds the pooled rows and then calls
 * SetMySelfInfo, which reads the list Setdata has just stored. The worship button opens a panel
 * only when last season's ranking has entries.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
public class StrideArenaRankingWnd : MonoBehaviour
{
    public UIButton closeBtn;
    public UIGrid rewardPoint;
    public UIScrollView rewardscroll;
    public StrideArenaRankingItem singlePrefab;

    public UILabel winNumLab;
    public UILabel danNumLab;
    public UISprite danIcon;
    public UISprite headIcon;
    public UILabel playerNameLab;


    public UIProgressBar progressVal;
    public UILabel progressValLab;
    public UILabel serverLab;
    public UILabel rankLab;
    public GameObject unRankObj;

    public UIButton worshipBtn;
    public GameObject worshipRed;

    public GameObject worshipPanel;
    /// <summary>
    /// The player's own stride arena data, fetched again on each SetMySelfInfo call.
    /// </summary>
    protected StrideArenaData curinfo;
    protected List<StrideArenaRankingItem> prefabList = new List<StrideArenaRankingItem>();
    /// <summary>
    /// The current ranking as read in Setdata. SetMySelfInfo searches it for the player's rank
    /// number, so Setdata must assign it first.
    /// </summary>
    protected List<global_arena_ranklist_info> list = new List<global_arena_ranklist_info>();
    // Use this for initialization
	void Awake ()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = SetActive;
        }
        if(worshipBtn != null)
        {
            UIEventListener.Get(worshipBtn.gameObject).onClick = OpenWorShipWnd;
        }
	}

    void OnEnable()
    {
        GameCenter.strideArenaMng.OnStrideArenaRankListEvent += Setdata;  
        if (worshipPanel != null)
        {
            // The worship panel starts hidden each time the window opens.
            worshipPanel.SetActive(false);
        }
        GameCenter.mainPlayerMng.UpdateRedPointFun += UpDateRedPoint;
        Setdata();
        UpDateRedPoint();
    }

    void OnDisable()
    {
        GameCenter.strideArenaMng.OnStrideArenaRankListEvent -= Setdata;
        GameCenter.mainPlayerMng.UpdateRedPointFun -= UpDateRedPoint;
    }

    void UpDateRedPoint()
    {
        if(worshipRed != null)
        {
            // The red point needs both the worship tip flag and at least one entry in last
            // season's ranking.
            worshipRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArenaWorShip)&&GameCenter.strideArenaMng.GetLastRankList.Count > 0);
        }
    }
    void SetActive(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void OpenWorShipWnd(GameObject go)
    {
        // With an empty last-season list the panel is not opened, and client message 738 is shown
        // instead.
        if (GameCenter.strideArenaMng.GetLastRankList.Count > 0)
        {
            worshipPanel.SetActive(true);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(738);
        }
            
    }
    void Setdata()
    {
        if (rewardPoint != null)
        {
            for (int j = 0; j < prefabList.Count; j++)
            {
                prefabList[j].gameObject.SetActive(false);
            }
            list = GameCenter.strideArenaMng.GetCurRankList;
            for (int i = 0; i < list.Count; i++)
            {
                if (prefabList.Count <= i)
                {
                    StrideArenaRankingItem obj = CreateNew(rewardPoint.transform);
                    prefabList.Add(obj);
                }
                // New rows are already active from CreateNew; this line reactivates reused ones.
                prefabList[i].gameObject.SetActive(true);
                prefabList[i].SetData(list[i]);

            }
            rewardPoint.Reposition();
        }
        if (rewardscroll != null)
        {
            rewardscroll.SetDragAmount(0, 0.01f, false);
        }
        // This runs even when rewardPoint is null, but in that case list keeps its earlier value,
        // because list is only assigned inside that block.
        SetMySelfInfo();
    }
    StrideArenaRankingItem CreateNew(Transform _parent)
    {
        StrideArenaRankingItem obj = Instantiate(singlePrefab);
        obj.transform.parent = _parent;

        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(true);
        return obj;
    }
    /// <summary>
    /// 设置自己队伍信息
    /// </summary>
    void SetMySelfInfo()
    {
        curinfo = GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo;
        if (winNumLab != null)
        {
            winNumLab.text = curinfo.season_win_time.ToString();
        }
        StrideArenadanlevelRef dan = ConfigMng.Instance.GetStrideArenadanlevelRef(curinfo.rank);
        if (danNumLab != null && dan != null)
        {
            danNumLab.text = dan.name;
        }
        if (danIcon != null && dan != null)
        {
            danIcon.spriteName = dan.item;
        }
        if (headIcon != null)
        {
            headIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
        }
        if (playerNameLab != null)
        {
            playerNameLab.text = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
        }
        // The next dan's level value is the honor target. For example, honor 150 with a next level
        // of 300 gives a bar value of 0.5 and the label "150/300".
        StrideArenadanlevelRef _next_dan = ConfigMng.Instance.GetStrideArenadanlevelRef(curinfo.rank + 1);
        if (progressVal != null)
        {
            if (_next_dan != null)
            {
                progressVal.value = (float)curinfo.honor / _next_dan.level;
            }
            else
            {
                progressVal.value = (float)curinfo.honor / curinfo.honor;
            }
        }
        if (progressValLab != null)
        {
            if (_next_dan != null)
            {
                progressValLab.text = curinfo.honor + "/" + _next_dan.level;
            }
            else
            {
                // With no config for rank + 1, the label shows the honor followed by "/Max".
                progressValLab.text = curinfo.honor + "/Max" ;
            }
        }
        if (serverLab != null)
        {
            serverLab.text = GameCenter.loginMng.LoginServerName;
        }
        if (rankLab != null && unRankObj != null)
        {
            // Ranked players get the rank number label, and unranked players get the unRankObj
            // marker.
            if (GameCenter.strideArenaMng.GetMySelfIsRank)
            {
                rankLab.gameObject.SetActive(true);
                unRankObj.SetActive(false);
                // The player's row is found by matching the player's name. If no entry matches,
                // rankLab keeps its earlier text; if several match, the last match wins.
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.Equals(list[i].name, GameCenter.mainPlayerMng.MainPlayerInfo.Name))
                    {
                        rankLab.text = list[i].rank_num.ToString();
                    }
                }
            }
            else
            {
                rankLab.gameObject.SetActive(false);
                unRankObj.SetActive(true);
            }

        }
    }
}
