/*
 * Lists the points rewards of the first lottery entry as rows. OnEnable subscribes to the
 * manager's lottery event and refreshes at once, and OnDisable unsubscribes, so the rows follow
 * updates only while the window is shown. SetData sorts the manager's reward list in place, reuses
 * or clones rows from singlePrfab, then repositions the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MagicDiamondDiscIntegralWnd : MonoBehaviour 
{
	public UIButton closeBtn;
	public UIGrid point;
	public UIScrollView scroll;
	public MagicDiamondDiscIntegralItem singlePrfab;
	public UILabel curLuackyVal;
	
	protected List<st.net.NetBase.point_reward_list_des> data;
	protected List<MagicDiamondDiscIntegralItem> itemColl = new List<MagicDiamondDiscIntegralItem>();
	
	/// <summary>
	/// Orders rewards by status ascending, then by id, so status 0 rows (the ones showing a claim
	/// button) come first; a null entry logs an error and counts as equal.
	/// </summary>
	public class DiamondDiscIntegralComparer : IComparer<st.net.NetBase.point_reward_list_des>
	{
		static DiamondDiscIntegralComparer instance;
		
		DiamondDiscIntegralComparer()
		{
		}
		
		/// <summary>
		/// Lazily created single instance reused by every sort.
		/// </summary>
		public static DiamondDiscIntegralComparer Instance
		{
			get { 
				if (instance == null)
				{
					instance = new DiamondDiscIntegralComparer();
				}
				return instance; 
			}
		}
		
		public int Compare(st.net.NetBase.point_reward_list_des _x, st.net.NetBase.point_reward_list_des _y)
		{
			if (_x == null || _y == null)
			{
				Debug.LogError("排序失败");
				return 0;
			}
			
			
			if (_x != null && _y != null)
			{
				int result = _x.status.CompareTo(_y.status);

				if (result != 0)
					return result;
				
				result = _x.id.CompareTo(_y.id);
				if (result != 0)
					return result;
				
				return result;
			}
			else
			{
				return 0;
			}
		}
	}
	
	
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
		GameCenter.goblinTreasureMng.OnLotteryEvent += SetData;
		
		SetData();
	}
	
	void OnDisable()
	{
		GameCenter.goblinTreasureMng.OnLotteryEvent -= SetData;
	}

	void SetData()
	{
		data = GameCenter.goblinTreasureMng.CurLotteryInfo.LotteryList[0].point_reward_list;
		// The sort runs after the null check, so a null reward list returns here.

		if (data == null)
		{
			return;
		}
		// Sorts the manager's own list, so other readers of point_reward_list see the new order.
		data.Sort(DiamondDiscIntegralComparer.Instance);

		if (curLuackyVal != null)
		{
			curLuackyVal.text = GameCenter.goblinTreasureMng.CurLotteryInfo.LotteryList[0].point.ToString();
		}

		if (point != null)
		{
			// Rows past the end of the list are hidden after the refill.
			for (int i = 0; i < data.Count; i++)
			{
				if (itemColl.Count <= i)
				{
					MagicDiamondDiscIntegralItem _item = singlePrfab.CreatNew(point.transform);
					itemColl.Add(_item);
				}
				itemColl[i].gameObject.SetActive(true);
				itemColl[i].SetData(data[i]);
			}
			for (int i = data.Count; i < itemColl.Count; i++)
			{
				itemColl[i].gameObject.SetActive(false);
			}
			point.Reposition();
		}

		if (scroll != null)
		{
			// Moves the vertical scroll back near its top after each refresh.
			scroll.SetDragAmount(0, 0.01f, false);
		}
	}
}
