/*
 * Serializes one act_rmb_package_des record as id, a count-prefixed reward list, a count-prefixed
 * item list, then status and multi. Both lists hold item_list entries, so only their order on the
 * wire tells them apart. Swapping the two loops in one method but not the other would exchange
 * rewards and items without raising any error.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class act_rmb_package_des
	{
		public uint id;
		public uint status;
		public uint multi;
		public List<item_list> reward = new List<item_list>();
		public List<item_list> item = new List<item_list>();
		public act_rmb_package_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			var reward_size = reader.Read_ushort();
			this.reward = new List<item_list>();
			for(int index=0; index < reward_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.reward.Add(item);
			}
			var item_size = reader.Read_ushort();
			this.item = new List<item_list>();
			for(int index=0; index < item_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.item.Add(item);
			}
			// These two uints follow both lists, so they are read only once every list entry has
			// been consumed.
			status = reader.Read_uint();
			multi = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			ushort reward_size = (ushort)reward.Count;
			writer.write_short(reward_size);
			for(int index = 0; index < reward_size; index++)
			{
				item_list item = reward[index];
				item.toBinary(writer);
			}
			ushort item_size = (ushort)this.item.Count;
			writer.write_short(item_size);
			for(int index = 0; index < item_size; index++)
			{
				item_list item = this.item[index];
				item.toBinary(writer);
			}
			writer.write_int(status);
			writer.write_int(multi);
		}
	}
}
