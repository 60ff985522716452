/*
 * Wraps one server-sent scene branching record and exposes its line id and player count as ints.
 */
using UnityEngine;

public class ChangeLineInfo
{
	protected st.net.NetBase.scene_branching_info serverData;

	public ChangeLineInfo(st.net.NetBase.scene_branching_info _serverData)
	{
		serverData = _serverData;
	}
	
	/// <summary>
	/// 线路ID
	/// </summary>
	public int LineID
	{
		get{ return (int)serverData.branching_id; }
	}
	
	/// <summary>
	/// 线路人数
	/// </summary>
	public int LinePlayerNum
	{
		get{ return (int)serverData.people_number; }
	}
}
