/*
 * Describes one daily limited achievement entry: a 64-bit id, description text, progress and
 * requirement counts, a count-prefixed reward list and a trailing can_day value, all read and
 * written in one shared order.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class limit_achievement_day_des
	{
		public ulong day_id;
		public string day_desc;
		public uint day_times;
		public uint day_need;
		public List<item_list> day_reward = new List<item_list>();
		public uint can_day;

		public limit_achievement_day_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.day_id = reader.Read_ulong();
			this.day_desc = reader.Read_str();
			this.day_times = reader.Read_uint();
			this.day_need = reader.Read_uint();
			// The reward count is a ushort, the list is rebuilt fresh, and zero entries leave it
			// empty before can_day is read.
			ushort day_reward_count = reader.Read_ushort();
			this.day_reward = new List<item_list>();
			for (int i = 0; i < day_reward_count; i++)
			{
				item_list day_reward_item = new item_list();
				day_reward_item.fromBinary(reader);
				this.day_reward.Add(day_reward_item);
			}
			this.can_day = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.day_id);
			writer.write_str(this.day_desc);
			writer.write_int(this.day_times);
			writer.write_int(this.day_need);
			// Counts above 65,535 wrap in the cast, and the loop then writes only that many
			// rewards.
			ushort day_reward_count = (ushort)this.day_reward.Count;
			writer.write_short(day_reward_count);
			for (int i = 0; i < day_reward_count; i++)
			{
				this.day_reward[i].toBinary(writer);
			}
			writer.write_int(this.can_day);
		}
	}
}
