/*
 * Pairs a description string with a ushort-prefixed list of item_list rewards, and each element is
 * read and written by item_list itself.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class limit_summon_rank_reward_des
	{
		public string desc;
		public List<item_list> items = new List<item_list>();

		public limit_summon_rank_reward_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.desc = reader.Read_str();
			// Nothing follows the items, so the element count alone marks where this record ends
			// in the stream.
			ushort items_count = reader.Read_ushort();
			this.items = new List<item_list>();
			for (int i = 0; i < items_count; i++)
			{
				item_list items_item = new item_list();
				items_item.fromBinary(reader);
				this.items.Add(items_item);
			}
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_str(this.desc);
			ushort items_count = (ushort)this.items.Count;
			writer.write_short(items_count);
			for (int i = 0; i < items_count; i++)
			{
				this.items[i].toBinary(writer);
			}
		}
	}
}
