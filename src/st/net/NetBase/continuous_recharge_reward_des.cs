/*
 * A nested record of id, desc, a count-prefixed item_list list and can_fetch, read as an element
 * of continuous_recharge_des. Since can_fetch follows the list, its offset depends on how many
 * bytes the reward items take; with an empty list the record is 12 bytes plus the desc length.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class continuous_recharge_reward_des
	{
		public uint id;
		public string desc;
		public List<item_list> reward = new List<item_list>();
		public uint can_fetch;

		public continuous_recharge_reward_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.id = reader.Read_uint();
			this.desc = reader.Read_str();
			ushort reward_count = reader.Read_ushort();
			this.reward = new List<item_list>();
			for (int i = 0; i < reward_count; i++)
			{
				item_list reward_item = new item_list();
				reward_item.fromBinary(reader);
				this.reward.Add(reward_item);
			}
			this.can_fetch = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.id);
			writer.write_str(this.desc);
			ushort reward_count = (ushort)this.reward.Count;
			writer.write_short(reward_count);
			for (int i = 0; i < reward_count; i++)
			{
				this.reward[i].toBinary(writer);
			}
			writer.write_int(this.can_fetch);
		}
	}
}
