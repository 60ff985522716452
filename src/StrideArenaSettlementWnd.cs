/*
 * Shows the result screen for several activity types once the stride arena manager raises its
 * settlement event. Determine hides every panel, turns on the one chosen by the manager's
 * settlement type and win flag, and schedules winDelay or failDelay a tenth of a second later.
 * Those run every Refresh method, which fill panels from the manager's honor change, rank and item
 * list, then start the auto-quit timer and play the result sound. Leaving, by button or by timer,
 * asks the dungeon manager to quit and releases this window.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using st.net.NetBase;

public class StrideArenaSettlementWnd : GUIBase
{	
	public GameObject dungeonWin;
	public GameObject dungeonFail;
	public UIButton quitSettlementBtn;
	public UITimer quitWaitTime;
   	public GameObject strideArenaObj;
	public GameObject winObj;
	public UILabel rankUp;
	public GameObject failObj;
	public UILabel rankLow;
	public GameObject mazeGameObj;
	public GameObject mazeGamewinObj;
	public GameObject mazeGamefailObj;
	public UISprite danIcon;
	public UILabel prograssValLab;
	public UIProgressBar prograssVal;
	public GameObject sailingObj;
	public GameObject sailingWinObj;
	public GameObject sailingFailObj;
	public UILabel sailingExpLab;
	public UILabel sailingCoinLab;
	public UILabel sailingIntageLab;
	public GameObject miningObj;
	public GameObject miningObjWinObj;
	public GameObject miningObjFailObj;
	public CommonListControl root;
	public ItemUI ui;
	/// <summary>
	/// Pool of reward widgets under point, reused across refreshes; it only grows and is never
	/// cleared here.
	/// </summary>
	protected List<ItemUI> earningsColl = new List<ItemUI>();
	public UIGrid point;
	
	private void Awake()
	{
		// This window is not mutually exclusive, and background music is stopped as soon as it is
		// created, before any result sound plays.
		mutualExclusion = false;
		GameCenter.soundMng.StopPlayBGM();
		if (quitSettlementBtn != null)
		{
			UIEventListener.Get(quitSettlementBtn.gameObject).onClick = OnClickQuitDGBtn;
		}
	}
	
	protected override void OnOpen ()
	{
		base.OnOpen ();
	}
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}
	
	/// <summary>
	/// Determine only runs while bound; unbinding must remove the same handler or a closed window
	/// keeps reacting to settlement events.
	/// </summary>
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if(_bind)
		{
			GameCenter.strideArenaMng.OnStrideArenaSettlementEvent += Determine;
		}
		else
		{
			GameCenter.strideArenaMng.OnStrideArenaSettlementEvent -= Determine;
		}
	}

	
	/// <summary>
	/// Every panel and banner is hidden first so a second settlement never leaves an earlier result
	/// visible.
	/// </summary>
	private void Determine()
	{

		if(dungeonFail != null)
		{
			dungeonFail.SetActive(false);
		}
		if(dungeonWin != null)
		{
			dungeonWin.SetActive(false);
		}
		if(strideArenaObj!=null)
		{
			strideArenaObj.SetActive(false);
		}
		if(winObj != null)
		{
			winObj.gameObject.SetActive(false);	
		}
		if(failObj != null)
		{
			failObj.gameObject.SetActive(false);
		}
		if(mazeGameObj != null)
		{
			mazeGameObj.SetActive(false);
		}
		if(sailingObj != null)
		{
			sailingObj.SetActive(false);
		}
		if(miningObj != null)
		{
			miningObj.SetActive(false);
		}
		// Type 0 shows the arena panel, 2 sailing, 1 maze and 3 mining; any other value leaves
		// every type panel hidden but still schedules the delayed refresh below.
		if(GameCenter.strideArenaMng.GetSettlementType == 0)
		{
			if(strideArenaObj != null)
			{
				strideArenaObj.SetActive(true);
			}
			if(!GameCenter.strideArenaMng.GetStrideArenaWinLose)
			{
				if(dungeonFail != null)
				{
					dungeonFail.SetActive(true);
				}	
				if(failObj != null)
				{
					failObj.gameObject.SetActive(true);
				}
			}else
			{
				if(dungeonWin != null)
				{
					dungeonWin.SetActive(true);
				}
				if(winObj != null)
				{
					winObj.gameObject.SetActive(true);
				}
			}
		}else if(GameCenter.strideArenaMng.GetSettlementType == 2)
		{
			if(sailingObj != null)
			{
				sailingObj.SetActive(true);
			}
			if(!GameCenter.strideArenaMng.GetStrideArenaWinLose)
			{
				if(dungeonFail != null)
				{
					dungeonFail.SetActive(true);
				}
				if(sailingFailObj != null)
				{
					sailingFailObj.gameObject.SetActive(true);
				}
			}else
			{
				if(dungeonWin != null)
				{
					dungeonWin.SetActive(true);
				}
				if(sailingWinObj != null)
				{
					sailingWinObj.gameObject.SetActive(true);
				}
			}
		}else if(GameCenter.strideArenaMng.GetSettlementType == 1)
		{
			MazeGameAffairRef gameAffairRef = ConfigMng.Instance.GetMazeGameAffairRef(GameCenter.mazeGameMng.CurMazeGameEventid);
			if(mazeGameObj != null)
			{
				mazeGameObj.SetActive(true);	
			}
			if(!GameCenter.strideArenaMng.GetStrideArenaWinLose)
			{
				if(dungeonFail != null)
				{
					dungeonFail.SetActive(true);
				}
				if(mazeGamefailObj != null)
				{
					// The maze result sub-panel only appears for affair type 401; other types show
					// just the shared win or fail banner.
					mazeGamefailObj.SetActive(gameAffairRef.type == 401);
				}
			}else
			{
				if(dungeonWin != null)
				{
					dungeonWin.SetActive(true);
				}
				if(mazeGamewinObj != null)
				{
					mazeGamewinObj.SetActive(gameAffairRef.type == 401);
				}
			}	
		}else if(GameCenter.strideArenaMng.GetSettlementType == 3)
		{
			if(miningObj != null)
			{
				miningObj.SetActive(true);
			}
			if(!GameCenter.strideArenaMng.GetStrideArenaWinLose)
			{
				if(dungeonFail != null)
				{
					dungeonFail.SetActive(true);
				}
				if(miningObjFailObj != null)
				{
					miningObjFailObj.gameObject.SetActive(true);
				}
			}else
			{
				if(dungeonWin != null)
				{
					dungeonWin.SetActive(true);
				}
				if(miningObjWinObj != null)
				{
					miningObjWinObj.gameObject.SetActive(true);
				}
			}
		}

		// CancelInvoke first, so a second event within 0.1 s replaces the pending call instead of
		// running the refresh twice.
		if(!GameCenter.strideArenaMng.GetStrideArenaWinLose)
		{
			CancelInvoke("failDelay");
			Invoke("failDelay",0.1f);	
		}
		else
		{
			CancelInvoke("winDelay");
			Invoke("winDelay",0.1f);
		}
	}
	
	
	/// <summary>
	/// winDelay and failDelay differ only in the sound; every panel is refreshed whatever the
	/// settlement type, hidden ones included.
	/// </summary>
	private void winDelay()
	{
		RefreshArena();
		RefreshMazeGame();
		RefreshSaling();
		RefreshMining();
		RefreshTime();
		GameCenter.soundMng.DungeonWin();
	}
	private void failDelay()
	{
		RefreshArena();
		RefreshMazeGame();
		RefreshSaling();
		RefreshMining();
		RefreshTime();
		GameCenter.soundMng.DungeonFail();
	}
	
	private void RefreshTime()
	{
			// The timer gets an end value 8 seconds past the current realtime clock, truncated to
			// whole seconds; on timeout it sends the same quit request and release as the button.
			quitWaitTime.StartTimer(8+(int)Time.realtimeSinceStartup); 
			quitWaitTime.onTimeOut = (GameObject x) => {
				GameCenter.dungeonMng.C2S_RequestQuitDG();
				GameCenter.uIMng.ReleaseGUI(GUIType.STRIDEARENASETTLEMENT);
			};
	}
	
	private void OnClickQuitDGBtn(GameObject obj)
	{
		GameCenter.dungeonMng.C2S_RequestQuitDG();
		GameCenter.uIMng.ReleaseGUI(GUIType.STRIDEARENASETTLEMENT);
	}
	
	/// <summary>
	/// Both rank labels show the same honor change; only the one under the visible win or fail
	/// object is seen.
	/// </summary>
	public void RefreshArena()
	{
		if(rankUp != null)
		{
			rankUp.text = "[b]" + GameCenter.strideArenaMng.GetStrideArenaHonorChange.ToString();
		}
		if(rankLow != null)
		{
			rankLow.text = "[b]" + GameCenter.strideArenaMng.GetStrideArenaHonorChange.ToString();
		}
		StrideArenaData curinfo = GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo;
		int rank = GameCenter.strideArenaMng.GetStrideArenaRank;
		int honor = curinfo.honor;
		// Code 1 adds one to the rank and 2 subtracts one, so rank 5 with code 1 becomes 6; any
		// other code leaves it.
		switch(GameCenter.strideArenaMng.GetStrideArenaRankChange)
		{
			case 0:
				break;
			case 1:
				rank ++;
				break;
			case 2:
				rank --;
				break;
		}
		// The bar target comes from the entry for rank+1 and the icon from the entry for rank;
		// with rank 6 that is entries 7 and 6.
		StrideArenadanlevelRef level = ConfigMng.Instance.GetStrideArenadanlevelRef(rank+1);
		StrideArenadanlevelRef nextlevel = ConfigMng.Instance.GetStrideArenadanlevelRef(rank);
		if(danIcon != null&& nextlevel!=null)
		{
			danIcon.spriteName = nextlevel.item;
		}
		// Honor is the stored value moved by the change and clamped at zero: 30 honor after a loss
		// of 50 shows 0.
		if(!GameCenter.strideArenaMng.GetStrideArenaWinLose)
		{
			honor -= GameCenter.strideArenaMng.GetStrideArenaHonorChange; 
		}else
		{
			honor += GameCenter.strideArenaMng.GetStrideArenaHonorChange;
		}
		if(honor <= 0)
		{
			honor = 0;
		}
		if(prograssVal != null)
		{
			if(level != null)
			{	
				prograssVal.value = (float)honor/(float)level.level;
			}else
			{
				prograssVal.value = (float)honor/(float)honor;
			}
		}
		if(prograssValLab != null)
		{
			// Without an entry for rank+1 the label reads honor/Max.
			if(level != null)
			{
				prograssValLab.text = honor + "/" + level.level;
			}else
			{
				prograssValLab.text = honor + "/Max";
			}
		}
	}
	
	/// <summary>
	/// Does nothing unless point is assigned. Pooled widgets are all hidden, then one per item is
	/// shown and filled, creating new ones only when the pool is shorter than the list, so extras
	/// from a longer earlier list stay hidden.
	/// </summary>
	public void RefreshMazeGame()
	{
		if(point != null)
		{
			for(int i = 0;i < earningsColl.Count;i ++)
			{
				earningsColl[i].gameObject.SetActive(false);
			}
			List<item_list> itemlist = GameCenter.strideArenaMng.GetItemList;
			for (int i=0;i<itemlist.Count;i++)
			{
				if (earningsColl.Count <= i)
				{
					ItemUI rewardBigUI = ItemUI.CreatNew(point.transform, Vector3.zero, Vector3.one, true);			
					earningsColl.Add(rewardBigUI);
				}
				earningsColl[i].gameObject.SetActive(true);
				earningsColl[i].FillInfo(new EquipmentInfo((int)itemlist[i].item_id,(int)itemlist[i].item_num,EquipmentBelongTo.PREVIEW,(int)itemlist[i].item_lev));
			}
			// Lays out the grid again after visibility changes.
			point.Reposition();	
		}
	}
	
	/// <summary>
	/// The win and fail sub-objects follow the win flag directly; labels are filled only on a win.
	/// </summary>
	protected void RefreshSaling()
	{
		if(sailingWinObj != null)
		{
			sailingWinObj.SetActive(GameCenter.strideArenaMng.GetStrideArenaWinLose);
		}
		if(sailingFailObj != null)
		{
			sailingFailObj.SetActive(!GameCenter.strideArenaMng.GetStrideArenaWinLose);
		}
		if(GameCenter.strideArenaMng.GetStrideArenaWinLose)
		{
			if(sailingIntageLab != null)
			{
				sailingIntageLab.text = GameCenter.strideArenaMng.GetStrideArenaHonorChange.ToString();
			}
			List<item_list> itemlist = GameCenter.strideArenaMng.GetItemList;
			for(int i=0,j=itemlist.Count;i < j;i++)
			{
				// Item id 1 goes to the coin label; every other item overwrites the exp label, so
				// with several such items the last one in the list is shown.
				if(itemlist[i].item_id == 1)
				{
					if(sailingCoinLab != null)
					{
						sailingCoinLab.text = itemlist[i].item_num.ToString();
					}
				}
				if(itemlist[i].item_id != 1)
				{
					if(sailingExpLab != null)
					{
						sailingExpLab.text = itemlist[i].item_num.ToString();
					}
				}
			}
		}
	}

	/// <summary>
	/// Sub-objects follow the win flag; on a win the item list, ui's GameObject as template and
	/// OnUpdateAttriItem are passed to root.UpdateList.
	/// </summary>
	protected void RefreshMining()
	{
		if(miningObjWinObj != null)
		{
			miningObjWinObj.SetActive(GameCenter.strideArenaMng.GetStrideArenaWinLose);
		}
		if(miningObjFailObj != null)
		{
			miningObjFailObj.SetActive(!GameCenter.strideArenaMng.GetStrideArenaWinLose);
		}
		if(GameCenter.strideArenaMng.GetStrideArenaWinLose)
		{
			List<item_list> systemList = GameCenter.strideArenaMng.GetItemList;
			root.UpdateList<item_list>(systemList, ui.gameObject, OnUpdateAttriItem, false,true);
		}
	}
	
	/// <summary>
	/// Expects the entry object to carry an ItemUI and fills it with a preview EquipmentInfo built
	/// from id, count and level.
	/// </summary>
	private void OnUpdateAttriItem(GameObject obj, item_list data)
	{
		ItemUI itemUI = obj.GetComponent<ItemUI>();
		EquipmentInfo itemInfo = new EquipmentInfo((int)data.item_id, (int)data.item_num, EquipmentBelongTo.PREVIEW, (int)data.item_lev);
		itemUI.FillInfo(itemInfo);
	}
	
}
