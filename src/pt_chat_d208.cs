/*
 * Decodes and encodes a chat message for packet 0xD208. The body holds the channel, then the
 * sender's details (pid, name, server id and name, military, camp, camp-leader flag, vip level),
 * then the receiver's uid and name, a guild id, a click type, and a ushort-counted list of content
 * strings. Both methods follow the same sequence of uint, ulong and string fields, so a new field
 * must go into both at the same position.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_chat_d208 : Pt
{
	public uint chanle;
	public ulong pid;
	public string name;
	public uint server_id;
	public string servre_name;
	public uint sender_military;
	public uint sender_camp;
	public uint is_camp_leader;
	public uint vip_lev;
	public ulong rec_uid;
	public string rec_name;
	public ulong guild_id;
	public uint click_type;
	public List<string> content = new List<string>();

	public pt_chat_d208()
	{
		Id = 0xD208;
	}

	public override Pt createNew()
	{
		return new pt_chat_d208();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.chanle = reader.Read_uint();
		this.pid = reader.Read_ulong();
		// Strings sit between fixed-width fields, so every read after a Read_str relies on it
		// consuming exactly that string.
		this.name = reader.Read_str();
		this.server_id = reader.Read_uint();
		this.servre_name = reader.Read_str();
		this.sender_military = reader.Read_uint();
		this.sender_camp = reader.Read_uint();
		this.is_camp_leader = reader.Read_uint();
		this.vip_lev = reader.Read_uint();
		this.rec_uid = reader.Read_ulong();
		this.rec_name = reader.Read_str();
		this.guild_id = reader.Read_ulong();
		this.click_type = reader.Read_uint();
		// content is the last field: a ushort count followed by that many strings. A count of 0
		// gives an empty list.
		ushort content_count = reader.Read_ushort();
		this.content = new List<string>();
		for (int i = 0; i < content_count; i++)
		{
			this.content.Add(reader.Read_str());
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.chanle);
		writer.write_long(this.pid);
		writer.write_str(this.name);
		writer.write_int(this.server_id);
		writer.write_str(this.servre_name);
		writer.write_int(this.sender_military);
		writer.write_int(this.sender_camp);
		writer.write_int(this.is_camp_leader);
		writer.write_int(this.vip_lev);
		writer.write_long(this.rec_uid);
		writer.write_str(this.rec_name);
		writer.write_long(this.guild_id);
		writer.write_int(this.click_type);
		// The count is cast to ushort and the loop uses the cast value, so the prefix always
		// equals the number of strings written.
		ushort content_count = (ushort)this.content.Count;
		writer.write_short(content_count);
		for (int i = 0; i < content_count; i++)
		{
			writer.write_str(this.content[i]);
		}
		return writer.data;
	}
}
