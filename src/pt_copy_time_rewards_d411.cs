/*
 * Message 54289 sends one copy_time value followed by a ushort count and that many plain uint
 * values in copy_time_rewards_list. Unlike the structured lists elsewhere, these elements are read
 * and written directly rather than by an element type.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 副本奖励找回信息 54289
public class pt_copy_time_rewards_d411 : st.net.NetBase.Pt
{
	public uint copy_time;
	public List<uint> copy_time_rewards_list = new List<uint>();
	public pt_copy_time_rewards_d411()
	{
		Id = 54289; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_copy_time_rewards_d411();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		copy_time = reader.Read_uint();
		// With a count of 3, three uint values follow and nothing comes after them. With a count
		// of 0, the list stays empty.
		ushort copy_time_rewards_listLen = reader.Read_ushort();
		copy_time_rewards_list = new List<uint>();
		for (int i = 0; i < copy_time_rewards_listLen; ++i)
		{
			uint val = reader.Read_uint();
			copy_time_rewards_list.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(copy_time);
		ushort copy_time_rewards_listLen = (ushort)copy_time_rewards_list.Count;
		writer.write_short(copy_time_rewards_listLen);
		for (int i = 0; i < copy_time_rewards_listLen; ++i)
		{
			uint val = copy_time_rewards_list[i];
			writer.write_int(val);
		}
		return writer.data;
	}
}
