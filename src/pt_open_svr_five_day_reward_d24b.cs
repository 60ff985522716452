/*
 * The payload is a single int rank position: fromBinary reads exactly one int, toBinary writes
 * exactly one, and the constructor sets the message Id.
 */
using UnityEngine;
using st.net.NetBase;
//N41领取五天基金形象活动奖励，返回 N31 53835 pt_open_svr_five_day_reward_d24b
public class pt_open_svr_five_day_reward_d24b : Pt
{	
	//榜上名次
	public int sort;
	public pt_open_svr_five_day_reward_d24b()
	{
		this.Id = 53835u;
	}
	public override Pt createNew()
    {
		return new pt_open_svr_five_day_reward_d24b ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		sort = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(sort);
		return writer.data;			
	}
}
