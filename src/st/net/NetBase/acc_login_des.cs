/*
 * Serializes one acc_login_des entry as id, days and fetched (all uints), followed by a
 * count-prefixed list of item_list entries. Unlike the Pt messages, it owns no reader or writer:
 * the caller passes one in, so the entry can be nested inside larger messages.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class acc_login_des
	{
		public uint id;
		public uint days;
		public uint fetched;
		public List<item_list> items = new List<item_list>();
		public acc_login_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			days = reader.Read_uint();
			fetched = reader.Read_uint();
			var items_size = reader.Read_ushort();
			this.items = new List<item_list>();
			for(int index=0; index < items_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.items.Add(item);
			}
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_int(days);
			writer.write_int(fetched);
			ushort items_size = (ushort)items.Count;
			writer.write_short(items_size);
			for(int index = 0; index < items_size; index++)
			{
				item_list item = items[index];
				item.toBinary(writer);
			}
		}
	}
}
