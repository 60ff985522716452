/*
 * Copies times and buy_times from a pt_system_activity_limitboss_f020 message into int fields.
 */
using UnityEngine;

public class BossTimeLimitData : ActorData
{
	public int times;
	public int buyTimes;

	public BossTimeLimitData()
	{

	}
	
	public BossTimeLimitData(pt_system_activity_limitboss_f020 _info)
	{
		times = (int)(_info.times);
		buyTimes = (int)(_info.buy_times);
	}
}
