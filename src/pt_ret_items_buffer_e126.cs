/*
 * Carries a ushort way followed by a ushort-counted list of item_list entries, decoded and encoded
 * in that order.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_items_buffer_e126 : Pt {
	public ushort way;
	public List<item_list> items = new List<item_list>();
	public pt_ret_items_buffer_e126()
	{
		Id = 57638;
	}
	public override Pt createNew()
	{
		return new pt_ret_items_buffer_e126();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		way = reader.Read_ushort();
		ushort items_count = reader.Read_ushort();
		items = new List<item_list>();
		for (int i = 0; i <items_count; ++i) {
			item_list _item = new item_list();
			// Each item_list reads its own fields from the shared reader, so after the loop the
			// reader sits past the last item.
			_item.fromBinary(reader);
			items.Add(_item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_short(way);
		ushort items_count = (ushort)items.Count;
		writer.write_short(items_count);
		for (int i = 0; i < items_count; ++i) {
			item_list _item = items[i];
			_item.toBinary(writer);
		}
		return writer.data;
	}
}
