/*
 * Serializes four signed int values (copy, times, coin, exp) followed by a ushort-counted list of
 * item_list entries. The scalars must be read before the count, because the reader moves through
 * the buffer in the same order toBinary wrote it.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_fast_trials_e119 : Pt {
	public int copy;
	public int times;
	public int coin;
	public int exp;
	public List<item_list> items = new List<item_list>();
	public pt_ret_fast_trials_e119()
	{
		Id = 57625;
	}
	public override Pt createNew()
	{
		return new pt_ret_fast_trials_e119();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		copy = reader.Read_int();
		times = reader.Read_int();
		coin = reader.Read_int();
		exp = reader.Read_int();
		ushort items_count = reader.Read_ushort();
		items = new List<item_list>();
		for (int i = 0; i <items_count; ++i) {
			item_list _item = new item_list();
			// Each item_list consumes its own bytes from the reader, so the next item starts where
			// the last one ended.
			_item.fromBinary(reader);
			items.Add(_item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(copy);
		writer.write_int(times);
		writer.write_int(coin);
		writer.write_int(exp);
		ushort items_count = (ushort)items.Count;
		writer.write_short(items_count);
		for (int i = 0; i < items_count; ++i) {
			item_list _item = items[i];
			_item.toBinary(writer);
		}
		return writer.data;
	}
}
