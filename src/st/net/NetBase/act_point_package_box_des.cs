/*
 * Serializes one act_point_package_box_des box through a caller's reader or writer. The layout is
 * five uints (id, max_times, times, type, status), the content and discount strings, then two
 * count-prefixed item_list lists with item before cost. act_point_package_des nests a list of
 * these, so each box must consume exactly its own bytes for the next box to start in the right
 * place.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class act_point_package_box_des
	{
		public uint id;
		public uint max_times;
		public uint times;
		public uint type;
		public uint status;
		public string content;
		public string discount;
		public List<item_list> item = new List<item_list>();
		public List<item_list> cost = new List<item_list>();
		public act_point_package_box_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			max_times = reader.Read_uint();
			times = reader.Read_uint();
			type = reader.Read_uint();
			status = reader.Read_uint();
			content = reader.Read_str();
			discount = reader.Read_str();
			var item_size = reader.Read_ushort();
			this.item = new List<item_list>();
			for(int index=0; index < item_size; index++)
			{
				// The list field is reached as this.item because this loop's local is also named
				// item.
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
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_int(max_times);
			writer.write_int(times);
			writer.write_int(type);
			writer.write_int(status);
			writer.write_str(content);
			writer.write_str(discount);
			ushort item_size = (ushort)this.item.Count;
			writer.write_short(item_size);
			for(int index = 0; index < item_size; index++)
			{
				item_list item = this.item[index];
				item.toBinary(writer);
			}
			// cost always follows item, even when item is empty and only its zero count is
			// written.
			ushort cost_size = (ushort)cost.Count;
			writer.write_short(cost_size);
			for(int index = 0; index < cost_size; index++)
			{
				item_list item = cost[index];
				item.toBinary(writer);
			}
		}
	}
}
