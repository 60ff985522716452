/*
 * Holds an id, a byte-sized times value and a list of item_list entries. Both methods keep the
 * order id, times, item count, then each item, and each item reads or writes through the shared
 * reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_fast_copy_e127 : Pt {
	public uint id;
	public byte times;
	public List<item_list> items = new List<item_list>();
	public pt_ret_fast_copy_e127()
	{
		Id = 57639;
	}
	public override Pt createNew()
	{
		return new pt_ret_fast_copy_e127();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
		times = reader.Read_byte();
		ushort items_count = reader.Read_ushort();
		items = new List<item_list>();
		for (int i = 0; i <items_count; ++i) {
			item_list _item = new item_list();
			_item.fromBinary(reader);
			items.Add(_item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		writer.write_byte(times);
		// The loop runs to this cast count rather than items.Count, which keeps the prefix equal
		// to the number of entries written.
		ushort items_count = (ushort)items.Count;
		writer.write_short(items_count);
		for (int i = 0; i < items_count; ++i) {
			item_list _item = items[i];
			_item.toBinary(writer);
		}
		return writer.data;
	}
}
