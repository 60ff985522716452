/*
 * Holds the guild member entries for packet 0xD113. The whole body is a ushort count followed by
 * that many guild_members_entry_list records, each decoded and encoded through the reader or
 * writer it is handed.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_members_entry_d113 : Pt
{
	public List<guild_members_entry_list> guild_members_entry_list = new List<guild_members_entry_list>();

	public pt_members_entry_d113()
	{
		Id = 0xD113;
	}

	public override Pt createNew()
	{
		return new pt_members_entry_d113();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort guild_members_entry_list_count = reader.Read_ushort();
		// Assigning a new list keeps each decode separate from earlier ones on the same instance.
		this.guild_members_entry_list = new List<guild_members_entry_list>();
		for (int i = 0; i < guild_members_entry_list_count; i++)
		{
			guild_members_entry_list guild_members_entry_list_item = new guild_members_entry_list();
			guild_members_entry_list_item.fromBinary(reader);
			this.guild_members_entry_list.Add(guild_members_entry_list_item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The cast count is both the written prefix and the loop bound, so they always agree,
		// within the limit of 65535 entries.
		ushort guild_members_entry_list_count = (ushort)this.guild_members_entry_list.Count;
		writer.write_short(guild_members_entry_list_count);
		for (int i = 0; i < guild_members_entry_list_count; i++)
		{
			this.guild_members_entry_list[i].toBinary(writer);
		}
		return writer.data;
	}
}
