/*
 * Holds a guild dungeon list for packet 0xD11C. The body is two signed counters, challenge_times
 * and buy_times, then a ushort count and that many guild_copy_list records.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_guild_copy_list_d11c : Pt
{
	public int challenge_times;
	public int buy_times;
	public List<guild_copy_list> guild_copy_list = new List<guild_copy_list>();

	public pt_guild_copy_list_d11c()
	{
		Id = 0xD11C;
	}

	public override Pt createNew()
	{
		return new pt_guild_copy_list_d11c();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.challenge_times = reader.Read_int();
		this.buy_times = reader.Read_int();
		ushort guild_copy_list_count = reader.Read_ushort();
		// A new list is built on each decode, so no entries remain from an earlier fromBinary on
		// the same instance.
		this.guild_copy_list = new List<guild_copy_list>();
		for (int i = 0; i < guild_copy_list_count; i++)
		{
			guild_copy_list guild_copy_list_item = new guild_copy_list();
			guild_copy_list_item.fromBinary(reader);
			this.guild_copy_list.Add(guild_copy_list_item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.challenge_times);
		writer.write_int(this.buy_times);
		// The ushort cast limits the list to 65535 entries, and the loop writes exactly the cast
		// count.
		ushort guild_copy_list_count = (ushort)this.guild_copy_list.Count;
		writer.write_short(guild_copy_list_count);
		for (int i = 0; i < guild_copy_list_count; i++)
		{
			this.guild_copy_list[i].toBinary(writer);
		}
		return writer.data;
	}
}
