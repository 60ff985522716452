/*
 * A record that interleaves scalars, strings and three count-prefixed lists: any_id, any_desc, the
 * any_reward items and can_any, then the same pattern for the spe fields, and finally
 * continuous_recharge_reward_des entries, which carry item lists of their own. Because every
 * string and list varies in length, nothing after any_desc sits at a fixed offset; a field can
 * only be found by reading from the start in this exact order.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class continuous_recharge_des
	{
		public uint any_id;
		public string any_desc;
		public List<item_list> any_reward = new List<item_list>();
		public uint can_any;
		public uint spe_id;
		public string spe_desc;
		public List<item_list> spe_reward = new List<item_list>();
		public uint can_spe;
		public List<continuous_recharge_reward_des> continuous_list = new List<continuous_recharge_reward_des>();

		public continuous_recharge_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.any_id = reader.Read_uint();
			this.any_desc = reader.Read_str();
			ushort any_reward_count = reader.Read_ushort();
			this.any_reward = new List<item_list>();
			for (int i = 0; i < any_reward_count; i++)
			{
				item_list any_reward_item = new item_list();
				any_reward_item.fromBinary(reader);
				this.any_reward.Add(any_reward_item);
			}
			// can_any follows the any_reward items, so the whole list must be consumed before this
			// read lands on the right bytes.
			this.can_any = reader.Read_uint();
			this.spe_id = reader.Read_uint();
			this.spe_desc = reader.Read_str();
			ushort spe_reward_count = reader.Read_ushort();
			this.spe_reward = new List<item_list>();
			for (int i = 0; i < spe_reward_count; i++)
			{
				item_list spe_reward_item = new item_list();
				spe_reward_item.fromBinary(reader);
				this.spe_reward.Add(spe_reward_item);
			}
			this.can_spe = reader.Read_uint();
			ushort continuous_list_count = reader.Read_ushort();
			this.continuous_list = new List<continuous_recharge_reward_des>();
			// Each nested entry reads its own id, desc, reward list and can_fetch from the same
			// reader; an entry cut short by the end of the message throws out of this loop, and
			// the entries read before it stay in the list.
			for (int i = 0; i < continuous_list_count; i++)
			{
				continuous_recharge_reward_des continuous_list_item = new continuous_recharge_reward_des();
				continuous_list_item.fromBinary(reader);
				this.continuous_list.Add(continuous_list_item);
			}
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.any_id);
			writer.write_str(this.any_desc);
			ushort any_reward_count = (ushort)this.any_reward.Count;
			writer.write_short(any_reward_count);
			for (int i = 0; i < any_reward_count; i++)
			{
				this.any_reward[i].toBinary(writer);
			}
			writer.write_int(this.can_any);
			writer.write_int(this.spe_id);
			writer.write_str(this.spe_desc);
			ushort spe_reward_count = (ushort)this.spe_reward.Count;
			writer.write_short(spe_reward_count);
			for (int i = 0; i < spe_reward_count; i++)
			{
				this.spe_reward[i].toBinary(writer);
			}
			writer.write_int(this.can_spe);
			ushort continuous_list_count = (ushort)this.continuous_list.Count;
			writer.write_short(continuous_list_count);
			for (int i = 0; i < continuous_list_count; i++)
			{
				this.continuous_list[i].toBinary(writer);
			}
		}
	}
}
