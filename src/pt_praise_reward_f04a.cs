/*
 * Carries two status flags as uints, read and written in the same order. Nothing here enforces the
 * stated link between is_pop_ip and has_reward; both values pass through unchanged.
 */
using UnityEngine;
using st.net.NetBase;
//N31是否可领赞赏答谢
public class pt_praise_reward_f04a : Pt
{	
	//是否可领赞赏奖励 0-不可领 1-可领，2-已领取
	public uint has_reward;
	//是否弹出答谢IP,0-不需要，1-需要，此时默认“has_reward”字段设置为2
	public uint is_pop_ip;
	public pt_praise_reward_f04a()
	{
		this.Id = 61514u;
	}
	public override Pt createNew()
    {
		return new pt_praise_reward_f04a ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		has_reward = reader.Read_uint();
		is_pop_ip = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(has_reward);
		writer.write_int(is_pop_ip);
		return writer.data;			
	}
}
