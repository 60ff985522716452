/*
 * Encodes one home building's state as scalar counters and end times interleaved with five
 * length-prefixed lists of nested records, each element handled by its own fromBinary or toBinary.
 * Both methods must walk the same fields in the same order, because the stream carries no field
 * tags and one shifted field misreads everything after it. Each list is preceded by a ushort
 * count.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class home_building_base_info
	{
		public uint id;
		public uint type;
		public uint level;
		public uint status;
		public uint friend_num;
		/// <summary>
		/// Lists start empty rather than null, so toBinary on a freshly built object writes a count
		/// of zero instead of failing.
		/// </summary>
		public List<friend_name_list> friend_list = new List<friend_name_list>();
		public List<item_list> reward = new List<item_list>();
		public uint need_num;
		public uint get_num;
		public uint upgrade_end_time;
		public uint work_end_time;
		public uint rest_end_time;
		public List<help_work_list> commander = new List<help_work_list>();
		public List<help_work_list> work_list = new List<help_work_list>();
		public List<institue_skill_list> institue_skill = new List<institue_skill_list>();
		public uint quick_mine_time;

		public home_building_base_info()
		{
		}

		/// <summary>
		/// Replaces every list with a new one, so calling this on a reused instance drops old
		/// entries rather than appending to them.
		/// </summary>
		public void fromBinary(ByteReader reader)
		{
			this.id = reader.Read_uint();
			this.type = reader.Read_uint();
			this.level = reader.Read_uint();
			this.status = reader.Read_uint();
			this.friend_num = reader.Read_uint();
			// A count of zero skips the loop and leaves friend_list empty, and the next read is
			// then the reward count.
			ushort friend_list_count = reader.Read_ushort();
			this.friend_list = new List<friend_name_list>();
			for (int i = 0; i < friend_list_count; i++)
			{
				friend_name_list friend_list_item = new friend_name_list();
				friend_list_item.fromBinary(reader);
				this.friend_list.Add(friend_list_item);
			}
			ushort reward_count = reader.Read_ushort();
			this.reward = new List<item_list>();
			for (int i = 0; i < reward_count; i++)
			{
				item_list reward_item = new item_list();
				reward_item.fromBinary(reader);
				this.reward.Add(reward_item);
			}
			this.need_num = reader.Read_uint();
			this.get_num = reader.Read_uint();
			this.upgrade_end_time = reader.Read_uint();
			this.work_end_time = reader.Read_uint();
			this.rest_end_time = reader.Read_uint();
			// commander and work_list share the help_work_list element type but are separate
			// lists, read in this order.
			ushort commander_count = reader.Read_ushort();
			this.commander = new List<help_work_list>();
			for (int i = 0; i < commander_count; i++)
			{
				help_work_list commander_item = new help_work_list();
				commander_item.fromBinary(reader);
				this.commander.Add(commander_item);
			}
			ushort work_list_count = reader.Read_ushort();
			this.work_list = new List<help_work_list>();
			for (int i = 0; i < work_list_count; i++)
			{
				help_work_list work_list_item = new help_work_list();
				work_list_item.fromBinary(reader);
				this.work_list.Add(work_list_item);
			}
			ushort institue_skill_count = reader.Read_ushort();
			this.institue_skill = new List<institue_skill_list>();
			for (int i = 0; i < institue_skill_count; i++)
			{
				institue_skill_list institue_skill_item = new institue_skill_list();
				institue_skill_item.fromBinary(reader);
				this.institue_skill.Add(institue_skill_item);
			}
			this.quick_mine_time = reader.Read_uint();
		}

		/// <summary>
		/// Writes the same sequence that fromBinary reads: each uint field goes through write_int
		/// and each list count goes through write_short.
		/// </summary>
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.id);
			writer.write_int(this.type);
			writer.write_int(this.level);
			writer.write_int(this.status);
			writer.write_int(this.friend_num);
			// The cast keeps only the low 16 bits and the loop uses that same value, so a
			// 65,537-entry list writes count 1 and only its first element, which keeps count and
			// payload consistent.
			ushort friend_list_count = (ushort)this.friend_list.Count;
			writer.write_short(friend_list_count);
			for (int i = 0; i < friend_list_count; i++)
			{
				this.friend_list[i].toBinary(writer);
			}
			ushort reward_count = (ushort)this.reward.Count;
			writer.write_short(reward_count);
			for (int i = 0; i < reward_count; i++)
			{
				this.reward[i].toBinary(writer);
			}
			writer.write_int(this.need_num);
			writer.write_int(this.get_num);
			writer.write_int(this.upgrade_end_time);
			writer.write_int(this.work_end_time);
			writer.write_int(this.rest_end_time);
			ushort commander_count = (ushort)this.commander.Count;
			writer.write_short(commander_count);
			for (int i = 0; i < commander_count; i++)
			{
				this.commander[i].toBinary(writer);
			}
			ushort work_list_count = (ushort)this.work_list.Count;
			writer.write_short(work_list_count);
			for (int i = 0; i < work_list_count; i++)
			{
				this.work_list[i].toBinary(writer);
			}
			ushort institue_skill_count = (ushort)this.institue_skill.Count;
			writer.write_short(institue_skill_count);
			for (int i = 0; i < institue_skill_count; i++)
			{
				this.institue_skill[i].toBinary(writer);
			}
			writer.write_int(this.quick_mine_time);
		}
	}
}
