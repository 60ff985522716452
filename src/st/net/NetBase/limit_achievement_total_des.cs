/*
 * Describes one total-progress limited achievement entry: 64-bit all_id, description, progress and
 * need counts, a ushort-prefixed reward list, then can_all, in the same order for reading and
 * writing.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class limit_achievement_total_des
	{
		public ulong all_id;
		public string all_desc;
		public uint all_times;
		public uint all_need;
		public List<item_list> all_reward = new List<item_list>();
		public uint can_all;

		public limit_achievement_total_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.all_id = reader.Read_ulong();
			this.all_desc = reader.Read_str();
			this.all_times = reader.Read_uint();
			this.all_need = reader.Read_uint();
			// The reward list is rebuilt on each read, so earlier contents of a reused instance
			// are dropped.
			ushort all_reward_count = reader.Read_ushort();
			this.all_reward = new List<item_list>();
			for (int i = 0; i < all_reward_count; i++)
			{
				item_list all_reward_item = new item_list();
				all_reward_item.fromBinary(reader);
				this.all_reward.Add(all_reward_item);
			}
			this.can_all = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.all_id);
			writer.write_str(this.all_desc);
			writer.write_int(this.all_times);
			writer.write_int(this.all_need);
			// For example, 70,000 rewards cast to 4,464, and only the first 4,464 are written
			// after that count.
			ushort all_reward_count = (ushort)this.all_reward.Count;
			writer.write_short(all_reward_count);
			for (int i = 0; i < all_reward_count; i++)
			{
				this.all_reward[i].toBinary(writer);
			}
			writer.write_int(this.can_all);
		}
	}
}
