/*
 * Serializes one return_investment_reward_list tier as id, the des string, status, and then a
 * count-prefixed item_list reward list, in the same order in both directions.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class return_investment_reward_list
	{
		public uint id;
		public string des;
		public uint status;
		public List<item_list> reward = new List<item_list>();
		public return_investment_reward_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			des = reader.Read_str();
			status = reader.Read_uint();
			// The reward count is read only after status, so the list begins immediately after
			// that uint.
			var reward_size = reader.Read_ushort();
			this.reward = new List<item_list>();
			for(int index=0; index < reward_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.reward.Add(item);
			}
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_str(des);
			writer.write_int(status);
			ushort reward_size = (ushort)reward.Count;
			writer.write_short(reward_size);
			for(int index = 0; index < reward_size; index++)
			{
				item_list item = reward[index];
				item.toBinary(writer);
			}
		}
	}
}
