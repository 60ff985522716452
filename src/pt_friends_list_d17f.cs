/*
 * Decodes and encodes a friend list for packet 0xD17F. The body is a ushort count and that many
 * friends_info records, then two uints: take_coin_times and send_coin_times.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_friends_list_d17f : Pt
{
	public List<friends_info> friends_info = new List<friends_info>();
	public uint take_coin_times;
	public uint send_coin_times;

	public pt_friends_list_d17f()
	{
		Id = 0xD17F;
	}

	public override Pt createNew()
	{
		return new pt_friends_list_d17f();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort friends_info_count = reader.Read_ushort();
		this.friends_info = new List<friends_info>();
		for (int i = 0; i < friends_info_count; i++)
		{
			friends_info friends_info_item = new friends_info();
			friends_info_item.fromBinary(reader);
			this.friends_info.Add(friends_info_item);
		}
		// The two counters follow the list, so they are read only after every friends_info record
		// has been decoded.
		this.take_coin_times = reader.Read_uint();
		this.send_coin_times = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The count is sent as a ushort, which limits the list to 65535 entries. The loop uses the
		// same cast value, so the prefix matches the records written.
		ushort friends_info_count = (ushort)this.friends_info.Count;
		writer.write_short(friends_info_count);
		for (int i = 0; i < friends_info_count; i++)
		{
			this.friends_info[i].toBinary(writer);
		}
		writer.write_int(this.take_coin_times);
		writer.write_int(this.send_coin_times);
		return writer.data;
	}
}
