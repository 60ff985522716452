/*
 * Carries message 0xD123: a 64-bit pid, a name string, nine unsigned 32-bit values from prof to
 * vip_lev, then item_des and other_gem_list lists, each preceded by a two-byte count. The stream
 * carries no field tags, so decoding and encoding must walk the fields in the same order; a field
 * moved on one side shifts every later value on the other.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_usr_info_equi_d123 : Pt
{
	public ulong pid;
	public string name;
	public uint prof;
	public uint camp;
	public uint headid;
	public uint title;
	public uint model_clothes;
	public uint achieve_lev;
	public uint military;
	public uint fighting;
	public uint vip_lev;
	public List<item_des> item_list = new List<item_des>();
	public List<other_gem_list> other_gem_list = new List<other_gem_list>();

	public pt_usr_info_equi_d123()
	{
		Id = 0xD123;
	}

	public override Pt createNew()
	{
		return new pt_usr_info_equi_d123();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.pid = reader.Read_ulong();
		// The name's length is read from the stream, so the offset of prof and of every later
		// field depends on the byte length of this string.
		this.name = reader.Read_str();
		this.prof = reader.Read_uint();
		this.camp = reader.Read_uint();
		this.headid = reader.Read_uint();
		this.title = reader.Read_uint();
		this.model_clothes = reader.Read_uint();
		this.achieve_lev = reader.Read_uint();
		this.military = reader.Read_uint();
		this.fighting = reader.Read_uint();
		this.vip_lev = reader.Read_uint();
		// The fixed part before this count is 8 + (2 + name bytes) + 36; a 4-byte name puts the
		// count at offset 50.
		ushort item_list_count = reader.Read_ushort();
		// Lists are rebuilt on every decode, so a reused instance holds only this message's items.
		this.item_list = new List<item_des>();
		for (int i = 0; i < item_list_count; i++)
		{
			item_des item_list_item = new item_des();
			item_list_item.fromBinary(reader);
			this.item_list.Add(item_list_item);
		}
		ushort other_gem_list_count = reader.Read_ushort();
		this.other_gem_list = new List<other_gem_list>();
		for (int i = 0; i < other_gem_list_count; i++)
		{
			other_gem_list other_gem_list_item = new other_gem_list();
			other_gem_list_item.fromBinary(reader);
			this.other_gem_list.Add(other_gem_list_item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.pid);
		writer.write_str(this.name);
		writer.write_int(this.prof);
		writer.write_int(this.camp);
		writer.write_int(this.headid);
		writer.write_int(this.title);
		writer.write_int(this.model_clothes);
		writer.write_int(this.achieve_lev);
		writer.write_int(this.military);
		writer.write_int(this.fighting);
		writer.write_int(this.vip_lev);
		ushort item_list_count = (ushort)this.item_list.Count;
		writer.write_short(item_list_count);
		for (int i = 0; i < item_list_count; i++)
		{
			this.item_list[i].toBinary(writer);
		}
		ushort other_gem_list_count = (ushort)this.other_gem_list.Count;
		writer.write_short(other_gem_list_count);
		for (int i = 0; i < other_gem_list_count; i++)
		{
			this.other_gem_list[i].toBinary(writer);
		}
		return writer.data;
	}
}
