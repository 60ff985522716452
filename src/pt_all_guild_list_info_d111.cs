/*
 * Decodes and encodes packet 0xD111. Its whole body is a ushort count followed by that many
 * guild_info_list records, and each record reads or writes itself through the reader or writer it
 * is given.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_all_guild_list_info_d111 : Pt
{
	public List<guild_info_list> guild_info_list = new List<guild_info_list>();

	public pt_all_guild_list_info_d111()
	{
		Id = 0xD111;
	}

	public override Pt createNew()
	{
		return new pt_all_guild_list_info_d111();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort guild_info_list_count = reader.Read_ushort();
		// A count of 0 leaves an empty list, not null.
		this.guild_info_list = new List<guild_info_list>();
		for (int i = 0; i < guild_info_list_count; i++)
		{
			guild_info_list guild_info_list_item = new guild_info_list();
			guild_info_list_item.fromBinary(reader);
			this.guild_info_list.Add(guild_info_list_item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The cast count is both the prefix and the loop bound, so each list can hold at most
		// 65535 entries.
		ushort guild_info_list_count = (ushort)this.guild_info_list.Count;
		writer.write_short(guild_info_list_count);
		for (int i = 0; i < guild_info_list_count; i++)
		{
			this.guild_info_list[i].toBinary(writer);
		}
		return writer.data;
	}
}
