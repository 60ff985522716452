/*
 * Message 53842 holds four unsigned counters followed by a count-prefixed list of
 * climb_tower_first_reward entries. fromBinary and toBinary mirror each other field for field.
 * Each list element serializes itself through the parent's reader or writer, so its bytes sit
 * inline right after the count.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 53842 爬塔塔数据
public class pt_climb_tower_data_d252 : st.net.NetBase.Pt
{
	public uint curr_tower;
	public uint max_tower;
	public uint rank;
	public uint times;
	public List<climb_tower_first_reward> rewards = new List<climb_tower_first_reward>();
	public pt_climb_tower_data_d252()
	{
		Id = 53842; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_climb_tower_data_d252();
	}
 
    public override void fromBinary(byte[] binary)
    {
		// reader is an inherited field and is replaced on every call, so each decode starts at the
		// beginning of the given array.
		reader = new ByteReader(binary);
		curr_tower = reader.Read_uint();
		max_tower = reader.Read_uint();
		rank = reader.Read_uint();
		times = reader.Read_uint();
		// A two-byte count comes before the entries. The list is rebuilt from scratch, so any
		// earlier contents are dropped.
		ushort rewardsLen = reader.Read_ushort();
		rewards = new List<climb_tower_first_reward>();
		for (int i = 0; i < rewardsLen; ++i)
		{
			climb_tower_first_reward val = new climb_tower_first_reward();
			val.fromBinary(reader);
			rewards.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(curr_tower);
		writer.write_int(max_tower);
		writer.write_int(rank);
		writer.write_int(times);
		// The count is narrowed to ushort to match the two-byte prefix that fromBinary reads.
		ushort rewardsLen = (ushort)rewards.Count;
		writer.write_short(rewardsLen);
		for (int i = 0; i < rewardsLen; ++i)
		{
			climb_tower_first_reward val = rewards[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
