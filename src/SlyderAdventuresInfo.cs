/*
 * Wraps the server's turntable activity data as an ActorInfo by storing it in the inherited od
 * field, and exposes day-formatted start and end times, the description and the single turntable
 * entry.
 */
using UnityEngine;
using st.net.NetBase;

public class SlyderAdventuresInfo : ActorInfo
{
	public SlyderAdventuresInfo(SlyderAdventuresData _data)
	{
		serverData = _data;
	}

	protected SlyderAdventuresData serverData
	{
		get
		{
			return od as SlyderAdventuresData;
		}
		set
		{
			od = value;
		}
	}
	/// <summary>
	/// 活动开始时间
	/// </summary>
	public string StartTime
	{
		get
		{
			return TimeStamp.TimeToDayString(serverData.startTime);
		}
	}

	/// <summary>
	/// 活动结束时间
	/// </summary>
	public string EndTime
	{
		get
		{
			return TimeStamp.TimeToDayString(serverData.endTime);
		}
	}
	/// <summary>
	/// 活动描述
	/// </summary>
	public string DesLab
	{
		get
		{
			return serverData.desc;
		}
	}

	public act_turntable_des SlyderAdventuresData
	{
		get
		{
			// Only a list with exactly one entry counts; an empty list or one with several entries
			// gives null, and the sub window's Refresh then shows nothing.
			if (serverData.datas.Count == 1)
			{
				return serverData.datas[0];
			}
			return null;
		}
	}

}
