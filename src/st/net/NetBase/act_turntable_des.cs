/*
 * Serializes the act_turntable_des state through a caller's reader or writer, in a wire order that
 * differs from the field declaration order. Four count-prefixed lists come first (reward,
 * item_cost, diamond_cost, all_cost), then discount, then four uints, and last the point_reward
 * list. fromBinary and toBinary follow that same sequence. Each list element reads or writes its
 * own bytes on the shared reader or writer, so later fields land correctly only if every element
 * consumes exactly what it wrote.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class act_turntable_des
	{
		public string discount;
		public uint refresh_cost;
		public uint point_exchange;
		public uint all_cost_pre;
		public uint point;
		public List<act_turntable_reward_list> reward = new List<act_turntable_reward_list>();
		public List<item_list> item_cost = new List<item_list>();
		public List<item_list> diamond_cost = new List<item_list>();
		public List<item_list> all_cost = new List<item_list>();
		public List<act_turntable_point_reward_list> point_reward = new List<act_turntable_point_reward_list>();
		public act_turntable_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			// No fixed header precedes the first list; the reward count is the first value in this
			// record.
			var reward_size = reader.Read_ushort();
			this.reward = new List<act_turntable_reward_list>();
			for(int index=0; index < reward_size; index++)
			{
				act_turntable_reward_list item = new act_turntable_reward_list();
				item.fromBinary(reader);
				this.reward.Add(item);
			}
			// item_cost, diamond_cost and all_cost share the item_list element type, so their
			// order here is the only thing that distinguishes them.
			var item_cost_size = reader.Read_ushort();
			this.item_cost = new List<item_list>();
			for(int index=0; index < item_cost_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.item_cost.Add(item);
			}
			var diamond_cost_size = reader.Read_ushort();
			this.diamond_cost = new List<item_list>();
			for(int index=0; index < diamond_cost_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.diamond_cost.Add(item);
			}
			var all_cost_size = reader.Read_ushort();
			this.all_cost = new List<item_list>();
			for(int index=0; index < all_cost_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.all_cost.Add(item);
			}
			// discount is read after all four lists, so its position depends on how many bytes
			// those lists took.
			discount = reader.Read_str();
			refresh_cost = reader.Read_uint();
			point_exchange = reader.Read_uint();
			all_cost_pre = reader.Read_uint();
			point = reader.Read_uint();
			// point_reward is the only list after the scalar fields; writing it any earlier would
			// misalign discount and the uints.
			var point_reward_size = reader.Read_ushort();
			this.point_reward = new List<act_turntable_point_reward_list>();
			for(int index=0; index < point_reward_size; index++)
			{
				act_turntable_point_reward_list item = new act_turntable_point_reward_list();
				item.fromBinary(reader);
				this.point_reward.Add(item);
			}
		}
		
		public void toBinary(ByteWriter writer)
		{
			ushort reward_size = (ushort)reward.Count;
			writer.write_short(reward_size);
			for(int index = 0; index < reward_size; index++)
			{
				act_turntable_reward_list item = reward[index];
				item.toBinary(writer);
			}
			ushort item_cost_size = (ushort)item_cost.Count;
			writer.write_short(item_cost_size);
			for(int index = 0; index < item_cost_size; index++)
			{
				item_list item = item_cost[index];
				item.toBinary(writer);
			}
			ushort diamond_cost_size = (ushort)diamond_cost.Count;
			writer.write_short(diamond_cost_size);
			for(int index = 0; index < diamond_cost_size; index++)
			{
				item_list item = diamond_cost[index];
				item.toBinary(writer);
			}
			ushort all_cost_size = (ushort)all_cost.Count;
			writer.write_short(all_cost_size);
			for(int index = 0; index < all_cost_size; index++)
			{
				item_list item = all_cost[index];
				item.toBinary(writer);
			}
			// The scalars go out after the fourth list and before point_reward, mirroring
			// fromBinary.
			writer.write_str(discount);
			writer.write_int(refresh_cost);
			writer.write_int(point_exchange);
			writer.write_int(all_cost_pre);
			writer.write_int(point);
			ushort point_reward_size = (ushort)point_reward.Count;
			writer.write_short(point_reward_size);
			for(int index = 0; index < point_reward_size; index++)
			{
				act_turntable_point_reward_list item = point_reward[index];
				item.toBinary(writer);
			}
		}
	}
}
