/*
 * Describes one own-progress limited achievement entry with the same layout as the daily entry: a
 * 64-bit id, a description, progress and need counts, a ushort-prefixed reward list and a trailing
 * can_own value.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class limit_achievement_own_des
	{
		public ulong own_id;
		public string own_desc;
		public uint own_times;
		public uint own_need;
		public List<item_list> own_reward = new List<item_list>();
		public uint can_own;

		public limit_achievement_own_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.own_id = reader.Read_ulong();
			this.own_desc = reader.Read_str();
			this.own_times = reader.Read_uint();
			this.own_need = reader.Read_uint();
			// A zero count leaves own_reward empty and the next read is can_own, and the list is
			// always recreated here.
			ushort own_reward_count = reader.Read_ushort();
			this.own_reward = new List<item_list>();
			for (int i = 0; i < own_reward_count; i++)
			{
				item_list own_reward_item = new item_list();
				own_reward_item.fromBinary(reader);
				this.own_reward.Add(own_reward_item);
			}
			this.can_own = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.own_id);
			writer.write_str(this.own_desc);
			writer.write_int(this.own_times);
			writer.write_int(this.own_need);
			// The cast keeps the low 16 bits and the loop uses the same value, which keeps the
			// count and the rewards in step.
			ushort own_reward_count = (ushort)this.own_reward.Count;
			writer.write_short(own_reward_count);
			for (int i = 0; i < own_reward_count; i++)
			{
				this.own_reward[i].toBinary(writer);
			}
			writer.write_int(this.can_own);
		}
	}
}
