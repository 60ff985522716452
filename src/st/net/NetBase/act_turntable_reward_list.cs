/*
 * Serializes one act_turntable_reward_list slot as id, a count-prefixed item_list list, then
 * effect and status. act_turntable_des reads a list of these as its first section.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class act_turntable_reward_list
	{
		public uint id;
		public uint effect;
		public uint status;
		public List<item_list> item = new List<item_list>();
		public act_turntable_reward_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			var item_size = reader.Read_ushort();
			this.item = new List<item_list>();
			for(int index=0; index < item_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.item.Add(item);
			}
			// effect and status follow the items, so an item that reads the wrong number of bytes
			// shifts these values too.
			effect = reader.Read_uint();
			status = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			ushort item_size = (ushort)this.item.Count;
			writer.write_short(item_size);
			for(int index = 0; index < item_size; index++)
			{
				item_list item = this.item[index];
				item.toBinary(writer);
			}
			writer.write_int(effect);
			writer.write_int(status);
		}
	}
}
