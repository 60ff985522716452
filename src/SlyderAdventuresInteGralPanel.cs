/*
 * Fills a scrollable grid with the turntable's point rewards when it is enabled and again on each
 * turntable event from the manager, and unsubscribes when disabled. Rewards are sorted by status
 * and then by id before they are shown. Item views are created from the prefab only when the pool
 * is shorter than the data, and are reused on later fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using st.net.NetBase;

public class SlyderAdventuresInteGralPanel : MonoBehaviour
{
	public UIGrid point;
	public UIScrollView scroll;
	public MagicDiamondDiscIntegralItem singlePrfab;
	public UILabel curLuackyVal;
	protected List<act_turntable_point_reward_list> data;
	/// <summary>
	/// Pool of created item views, paired with the sorted data by index; it only grows, and entries
	/// past the current data count are left as they were.
	/// </summary>
	protected List<MagicDiamondDiscIntegralItem> itemColl = new List<MagicDiamondDiscIntegralItem>();
	void OnEnable()
	{
		GameCenter.goblinTreasureMng.OnSlyderAdventuresEvent += SetData;
		SetData();
	}

	void OnDisable()
	{
		GameCenter.goblinTreasureMng.OnSlyderAdventuresEvent -= SetData;
	}

	private void SetData()
	{
		data = GameCenter.goblinTreasureMng.GetCurSlyderAdventuresInfo.SlyderAdventuresData.point_reward;
		data.Sort(SlyderAdventuresInteGralComparer.Instance);
		if (data == null)
		{
			return;
		}
		if (curLuackyVal != null)
		{
			curLuackyVal.text = GameCenter.goblinTreasureMng.GetCurSlyderAdventuresInfo.SlyderAdventuresData.point.ToString();
		}

		if (point != null)
		{
			for (int i = 0; i < data.Count; i++)
			{
				if (itemColl.Count <= i)
				{
					MagicDiamondDiscIntegralItem item = singlePrfab.CreatNew(point.transform);
					itemColl.Add(item);
				}

				itemColl[i].gameObject.SetActive(true);
				itemColl[i].SetData(data[i]);
			}
			point.Reposition();
		}
		if (scroll != null)
		{
			// Moves the scroll view to near its start after the grid is laid out.
			scroll.SetDragAmount(0F, 0.01F, false);
		}
	}

	public class SlyderAdventuresInteGralComparer : IComparer<act_turntable_point_reward_list>
	{
		private static SlyderAdventuresInteGralComparer instance;
		private SlyderAdventuresInteGralComparer()
		{

		}
		public static SlyderAdventuresInteGralComparer Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new SlyderAdventuresInteGralComparer();
				}
				return instance;
			}
		}
		/// <summary>
		/// Sorts ascending by status, then ascending by id; for example status 0 comes before
		/// status 1, and with equal status id 3 comes before id 7. A null on either side is logged
		/// and counted as equal.
		/// </summary>
		public int Compare(act_turntable_point_reward_list _x, act_turntable_point_reward_list _y)
		{
			if (_x == null || _y == null)
			{
				Debug.LogError("排序失败");
				return 0;
			}
			if (_x != null && _y != null)
			{
				int res = _x.status.CompareTo(_y.status);

				if (res != 0)
				{
					return res;
				}
				res = _x.id.CompareTo(_y.id);
				if (res != 0)
				{
					return res;
				}
				return res;
			}
			return 0;
		}
	}
}
