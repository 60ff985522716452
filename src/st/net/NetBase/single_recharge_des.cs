/*
 * Serializes one single_recharge_des entry as id and type, a count-prefixed item_list list, then
 * system_type, charge_times, pick_times and max_times. The list sits in the middle of the record,
 * so the four trailing uints depend on every item reading exactly its own bytes.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class single_recharge_des
	{
		public uint id;
		public uint type;
		public uint system_type;
		public uint charge_times;
		public uint pick_times;
		public uint max_times;
		public List<item_list> items = new List<item_list>();
		public single_recharge_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			type = reader.Read_uint();
			var items_size = reader.Read_ushort();
			this.items = new List<item_list>();
			for(int index=0; index < items_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.items.Add(item);
			}
			// The fields are declared with items last, but on the wire the items sit between type
			// and these four uints; the methods, not the declarations, define the layout.
			system_type = reader.Read_uint();
			charge_times = reader.Read_uint();
			pick_times = reader.Read_uint();
			max_times = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_int(type);
			ushort items_size = (ushort)items.Count;
			writer.write_short(items_size);
			for(int index = 0; index < items_size; index++)
			{
				item_list item = items[index];
				item.toBinary(writer);
			}
			writer.write_int(system_type);
			writer.write_int(charge_times);
			writer.write_int(pick_times);
			writer.write_int(max_times);
		}
	}
}
