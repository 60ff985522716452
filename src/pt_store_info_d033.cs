/*
 * Carries message 0xD033 as three unsigned 32-bit counters followed by two store_cell_info lists,
 * each preceded by a two-byte element count. fromBinary and toBinary walk the fields in the same
 * order, so a field added to one must go at the same point in the other, or every later value
 * shifts.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_store_info_d033 : Pt
{
	public uint store_id;
	public uint auto_fresh_time;
	public uint fresh_times;
	public List<store_cell_info> cell_list = new List<store_cell_info>();
	public List<store_cell_info> show_cell_list = new List<store_cell_info>();

	public pt_store_info_d033()
	{
		Id = 0xD033;
	}

	public override Pt createNew()
	{
		return new pt_store_info_d033();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.store_id = reader.Read_uint();
		this.auto_fresh_time = reader.Read_uint();
		this.fresh_times = reader.Read_uint();
		ushort cell_list_count = reader.Read_ushort();
		// The list is replaced, not appended to, so decoding into a reused instance keeps no cells
		// from the earlier message.
		this.cell_list = new List<store_cell_info>();
		for (int i = 0; i < cell_list_count; i++)
		{
			store_cell_info cell_list_item = new store_cell_info();
			cell_list_item.fromBinary(reader);
			this.cell_list.Add(cell_list_item);
		}
		ushort show_cell_list_count = reader.Read_ushort();
		this.show_cell_list = new List<store_cell_info>();
		for (int i = 0; i < show_cell_list_count; i++)
		{
			store_cell_info show_cell_list_item = new store_cell_info();
			show_cell_list_item.fromBinary(reader);
			this.show_cell_list.Add(show_cell_list_item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.store_id);
		writer.write_int(this.auto_fresh_time);
		writer.write_int(this.fresh_times);
		// With both lists empty the body is 16 bytes: 12 for the counters and two zero counts of 2
		// bytes each.
		ushort cell_list_count = (ushort)this.cell_list.Count;
		writer.write_short(cell_list_count);
		for (int i = 0; i < cell_list_count; i++)
		{
			this.cell_list[i].toBinary(writer);
		}
		ushort show_cell_list_count = (ushort)this.show_cell_list.Count;
		writer.write_short(show_cell_list_count);
		for (int i = 0; i < show_cell_list_count; i++)
		{
			this.show_cell_list[i].toBinary(writer);
		}
		return writer.data;
	}
}
