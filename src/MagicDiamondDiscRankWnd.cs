/*
 * Shows the points ranking of the first lottery entry each time the window is enabled. It marks
 * whether the main player appears in the list, then fills a growing pool of rank rows cloned from
 * singleRankItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MagicDiamondDiscRankWnd : MonoBehaviour 
{
	public UIButton closeBtn;
	public UIGrid rankGrid;
	public MagicDiamondDiscIntegralRankItem singleRankItem;
	public UILabel myRankLab;
	public GameObject myUnRankObj;
	
	protected List<MagicDiamondDiscIntegralRankItem> rankItems = new List<MagicDiamondDiscIntegralRankItem>();
	
	
	void Awake()
	{
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = (a) =>
			{
				gameObject.SetActive(false);
			};
		}
	}
	
	void OnEnable()
	{
		Refresh();
	}
	
	private void Refresh()
	{
		List<st.net.NetBase.point_ranklist_des> _ranklist = GameCenter.goblinTreasureMng.CurLotteryInfo.LotteryList[0].point_ranklist;

		if (myRankLab != null && myUnRankObj != null)
		{
			bool _myIfRank = false;
			st.net.NetBase.point_ranklist_des _maxInfo = null;
			// Matches uid against the main player's server instance id. The first match wins and
			// its rank is shown; with no match the unranked object is shown instead.
			for (int i = 0, len = _ranklist.Count; i < len; i++)
			{
				if (_ranklist[i].uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
				{
					_myIfRank = true;
					_maxInfo = _ranklist[i];
					break;
				}
			}

			myRankLab.gameObject.SetActive(_myIfRank);
			myUnRankObj.gameObject.SetActive(!_myIfRank);

			if (_myIfRank)
			{
				myRankLab.text = _maxInfo.rank.ToString();
			}
		}
		// Rows are never destroyed: all are hidden, then the first ranklist-count rows are
		// refilled and shown.
		for (int i = 0, len = rankItems.Count; i < len; i++)
		{
			rankItems[i].gameObject.SetActive(false);
		}
		for (int i = 0, len = _ranklist.Count; i < len; i++)
		{
			if (rankItems.Count <= i)
			{
				MagicDiamondDiscIntegralRankItem _item = singleRankItem.CreatNew(rankGrid.transform);
				rankItems.Add(_item);
			}

			rankItems[i].FillRankInfo(_ranklist[i]);
			rankItems[i].gameObject.SetActive(true);
		}

		if (rankGrid != null)
		{
			rankGrid.Reposition();
		}
	}
}
