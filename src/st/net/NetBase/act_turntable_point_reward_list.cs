/*
 * Serializes one point reward tier as id and need_point, a count-prefixed item_list reward list,
 * then desc and status. Because desc and status follow the list, their offsets shift with the
 * number and size of reward items.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class act_turntable_point_reward_list
	{
		public uint id;
		public uint need_point;
		public string desc;
		public uint status;
		public List<item_list> reward = new List<item_list>();
		public act_turntable_point_reward_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			need_point = reader.Read_uint();
			var reward_size = reader.Read_ushort();
			this.reward = new List<item_list>();
			for(int index=0; index < reward_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.reward.Add(item);
			}
			// These are read after the reward loop has finished, matching the write order in
			// toBinary.
			desc = reader.Read_str();
			status = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_int(need_point);
			ushort reward_size = (ushort)reward.Count;
			writer.write_short(reward_size);
			for(int index = 0; index < reward_size; index++)
			{
				item_list item = reward[index];
				item.toBinary(writer);
			}
			writer.write_str(desc);
			writer.write_int(status);
		}
	}
}
