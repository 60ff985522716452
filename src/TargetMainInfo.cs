/*
 * Tracks one day of a day-based target reward. The constructor only takes the day from config.
 * Update copies the server's day, progress and claim state, marks the entry open and notifies
 * OnStateUpdate listeners. Display getters look up the day's TargetMainRef on each access.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

public class TargetMainInfo
{
	protected int day;

	protected int prograss;

	protected int getState;

	public bool isOpen;

	public System.Action OnStateUpdate;

	protected TargetMainRef targetMainRef;

	public TargetMainInfo(TargetMainRef _target)
	{
		day = _target.days;
	}

	public void Update(seven_day_target_rewards_list _target)
	{
		day = (int)_target.rewards_id;
		prograss = (int)_target.rewards_num;
		getState = (int)_target.rewards_state;
		isOpen = true;
		if(OnStateUpdate != null)
		{
			OnStateUpdate();
		}
	}

	protected TargetMainRef TargetMainRef
	{
		get
		{
			// Returns the lookup without storing it, so each call looks the day up again.
			if(targetMainRef == null || targetMainRef.days != day)
			{
				return ConfigMng.Instance.GetTargetMainRef(day);
			}
			return targetMainRef;
		}
	}

	public int Day
	{
		get
		{
			return day;
		}
	}


	public string DayDes
	{
		get
		{
			return TargetMainRef != null ? TargetMainRef.dayDes : string.Empty;
		}
	}

	public string TargetPic
	{
		get
		{
			return TargetMainRef != null ? TargetMainRef.pic : string.Empty;
		}
	}

	public EquipmentInfo BestEquipmentInfo
	{
		get
		{
			EquipmentInfo equipment = null;
			if(TargetMainRef != null)
			{
				equipment = new EquipmentInfo(TargetMainRef.ipmItem, EquipmentBelongTo.PREVIEW, 0);
			}
			return equipment;
		}
	}

	public List<ItemValue> Rewards
	{
		get
		{
			return TargetMainRef != null ? TargetMainRef.rewards : new List<ItemValue>();
		}
	}

	public bool IsGeted
	{
		get
		{
			return getState == 1;
		}
	}

	public bool IsCanGet
	{
		get
		{
			// Progress is counted out of a fixed 3, so 2 gives 2/3 and a bar value of about 0.67.
			// The reward is claimable at 3 or more unless state 1 marks it taken.
			return prograss >= 3 && !IsGeted;
		}
	}

	public string Prograss
	{
		get
		{
			return prograss + "/" + 3;
		}
	}

	public float PrograssValue
	{
		get
		{
			return prograss / 3f;
		}
	}

	public bool IsShowEffect
	{
		get
		{
			return TargetMainRef != null ? TargetMainRef.isShowEffect : false;
		}
	}
}
