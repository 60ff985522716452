/*
 * Decodes and encodes the weekly rewards message. Its layout is a uint time, then a ushort count,
 * then that many week_rewards_list entries. Each entry reads or writes itself through its own
 * fromBinary or toBinary on the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_week_rewards_info_d16d : Pt
{
	public uint week_rewards_time;
	public List<week_rewards_list> week_rewards_list = new List<week_rewards_list>();
	
	public pt_week_rewards_info_d16d() { Id = 53613;}

	public override Pt createNew()
	{
		return new pt_week_rewards_info_d16d();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		week_rewards_time = reader.Read_uint();
		ushort week_rewards_list_count = reader.Read_ushort();
		// The list is rebuilt on every decode, so entries from an earlier decode into the same
		// instance are dropped.
		week_rewards_list = new List<st.net.NetBase.week_rewards_list>();
		for(int i = 0; i < week_rewards_list_count; i++)
		{
			st.net.NetBase.week_rewards_list subData = new st.net.NetBase.week_rewards_list();
			subData.fromBinary(reader);
			week_rewards_list.Add(subData);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(week_rewards_time);
		// The loop uses this cast count, so the count header always matches the number of entries
		// written.
		ushort week_rewards_list_count = (ushort)week_rewards_list.Count;
		writer.write_short(week_rewards_list_count);
		for(int i = 0; i < week_rewards_list_count; i++)
		{
			st.net.NetBase.week_rewards_list subData = week_rewards_list[i];
			subData.toBinary(writer);
		}
		return writer.data;
	}
}
