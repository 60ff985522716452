/*
 * Serializes one act_diamond_package_des record through a caller's reader or writer. The layout is
 * id, icon and title, then two count-prefixed item_list lists (item, then cost), and finally
 * status and multi. The trailing uints come after both lists, so their position depends on the
 * list lengths.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class act_diamond_package_des
	{
		public uint id;
		public string icon;
		public string title;
		public uint status;
		public uint multi;
		public List<item_list> item = new List<item_list>();
		public List<item_list> cost = new List<item_list>();
		public act_diamond_package_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			icon = reader.Read_str();
			title = reader.Read_str();
			var item_size = reader.Read_ushort();
			this.item = new List<item_list>();
			for(int index=0; index < item_size; index++)
			{
				// The local named item shadows the field of the same name, so the field is reached
				// through this.item.
				item_list item = new item_list();
				item.fromBinary(reader);
				this.item.Add(item);
			}
			var cost_size = reader.Read_ushort();
			this.cost = new List<item_list>();
			for(int index=0; index < cost_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.cost.Add(item);
			}
			// status and multi are read last, after the cost list, matching the order in toBinary.
			status = reader.Read_uint();
			multi = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_str(icon);
			writer.write_str(title);
			ushort item_size = (ushort)this.item.Count;
			writer.write_short(item_size);
			for(int index = 0; index < item_size; index++)
			{
				item_list item = this.item[index];
				item.toBinary(writer);
			}
			ushort cost_size = (ushort)cost.Count;
			writer.write_short(cost_size);
			for(int index = 0; index < cost_size; index++)
			{
				item_list item = cost[index];
				item.toBinary(writer);
			}
			writer.write_int(status);
			writer.write_int(multi);
		}
	}
}
