/*
 * Wraps one server record of a seven-day target and reads the matching target config by its
 * target_id for day, goal count, text, navigation and reward. It is built either from a server
 * record or, before server data exists, from a config entry with count and state 0. Update
 * replaces either the whole record or only its state.
 */
using UnityEngine;
using st.net.NetBase;
using System.Text;

public class SevenTargetInfo
{
	protected seven_day_target_info_list everyData;

	protected TargetConfigRef targetStepRef;

	public SevenTargetInfo(seven_day_target_info_list _serverData)
	{
		everyData = _serverData;
	}

	public SevenTargetInfo(TargetConfigRef _data)
	{
		everyData = new seven_day_target_info_list();
		everyData.target_id = (uint)_data.id;
		everyData.target_num = 0;
		everyData.target_state = 0;
	}

	public void Update(seven_day_target_info_list _serverData)
	{
		everyData = _serverData;
	}

	public void Update(pt_seven_day_target_status_f00b _data)
	{
		everyData.target_state = _data.status;
	}

	protected TargetConfigRef TargetStepRef
	{
		get
		{
			// Returns the lookup result without storing it, so each access repeats the config
			// lookup.
			if(targetStepRef == null || targetStepRef.id != everyData.target_id)
			{
				return ConfigMng.Instance.GetTargetConfigRef((int)everyData.target_id);
			}
			return targetStepRef;
		}
	}

	public int TargetID
	{
		get
		{
			return (int)everyData.target_id;
		}
	}

	public int DayID
	{
		get
		{
			return TargetStepRef != null ? TargetStepRef.day : 0;
		}
	}

	public int TargetNum
	{
		get
		{
			return (int)everyData.target_num;
		}
	}

	public int TargetNeedNum
	{
		get
		{
			return TargetStepRef != null ? TargetStepRef.valueCount : 0;
		}
	}

	public string TargetDes
	{
		get
		{
			// Replaces the #0# placeholder with the required count; returns null when the target
			// has no config.
			return TargetStepRef != null ? TargetStepRef.des.Replace("#0#", TargetNeedNum.ToString()) : null;
		}
	}

	public string TargetPrograss
	{
		get
		{
			StringBuilder sb = new StringBuilder();
			// The current count is green once it reaches the goal and red otherwise, followed by
			// /goal in green. For example, 2 of 5 shows a red 2.
			string prograssColor = TargetNum >= TargetNeedNum ? "[-][00ff00]"+TargetNum+"[-]" : "[-][ff0000]"+TargetNum+"[-]";
			sb.Append(prograssColor).Append("[-][00ff00]/").Append(TargetNeedNum).Append("[-]");
			return sb.ToString();
		}
	}

	public int EveryTargetID
	{
		get
		{
			return (int)everyData.target_id;
		}
	}

	public GUIType SysId1
	{
		get
		{
			return TargetStepRef != null ? TargetStepRef.sysId : GUIType.NONE;
		}
	}

	public SubGUIType SysId2
	{
		get
		{
			return TargetStepRef != null ? TargetStepRef.sysIdTwo : SubGUIType.NONE;
		}
	}

	public bool IsCanReceive
	{
		get
		{
			// State 1 marks a reward ready to claim. Update from a status packet changes only this
			// state, not the count.
			return everyData.target_state == 1;
		}
	}

	public bool IsShowGo
	{
		get
		{
			return TargetStepRef != null ? TargetStepRef.isHaveGo : false;
		}
	}

	public int RewardState
	{
		get
		{
			return (int)everyData.target_state;
		}
	}

	public ItemValue RewardInfo
	{
		get
		{
			return TargetStepRef != null ? TargetStepRef.reward : null;
		}
	}

	public  int SystemId
	{
		get
		{
			return TargetStepRef != null ? TargetStepRef.systemId : 0;
		}
	}




}
