/*
 * Holds a list of activity entries, a list of reward values and one activity value for packet
 * 0xD106. The body is a ushort count and that many activity_info records, then a ushort count and
 * that many uints, then activity_val. toBinary writes the fields in the same order that fromBinary
 * reads them.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_activity_info_d106 : Pt
{
	public List<activity_info> activity_info = new List<activity_info>();
	public List<uint> activity_rewards = new List<uint>();
	public uint activity_val;

	public pt_activity_info_d106()
	{
		Id = 0xD106;
	}

	public override Pt createNew()
	{
		return new pt_activity_info_d106();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort activity_info_count = reader.Read_ushort();
		// A new list replaces the old one, so decoding into a reused instance keeps no entries
		// from an earlier packet.
		this.activity_info = new List<activity_info>();
		for (int i = 0; i < activity_info_count; i++)
		{
			activity_info activity_info_item = new activity_info();
			activity_info_item.fromBinary(reader);
			this.activity_info.Add(activity_info_item);
		}
		ushort activity_rewards_count = reader.Read_ushort();
		this.activity_rewards = new List<uint>();
		for (int i = 0; i < activity_rewards_count; i++)
		{
			this.activity_rewards.Add(reader.Read_uint());
		}
		this.activity_val = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The count prefix is a ushort, so a list can hold at most 65535 entries. The loop stops
		// at the same cast value, so the prefix and the records written agree.
		ushort activity_info_count = (ushort)this.activity_info.Count;
		writer.write_short(activity_info_count);
		for (int i = 0; i < activity_info_count; i++)
		{
			this.activity_info[i].toBinary(writer);
		}
		ushort activity_rewards_count = (ushort)this.activity_rewards.Count;
		writer.write_short(activity_rewards_count);
		for (int i = 0; i < activity_rewards_count; i++)
		{
			writer.write_int(this.activity_rewards[i]);
		}
		writer.write_int(this.activity_val);
		return writer.data;
	}
}
