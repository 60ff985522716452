/*
 * A record of can_have, lev and step as unsigned 32-bit values, followed by a two-byte count and
 * that many property_list entries, each reading and writing itself. The 12-byte fixed part always
 * comes first, so a record with an empty list is 14 bytes.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class entourage_rune_list
	{
		public uint can_have;
		public uint lev;
		public uint step;
		public List<property_list> property_list = new List<property_list>();

		public entourage_rune_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.can_have = reader.Read_uint();
			this.lev = reader.Read_uint();
			this.step = reader.Read_uint();
			ushort property_list_count = reader.Read_ushort();
			// Rebuilding the list on each read keeps entries from an earlier decode out of a
			// reused instance.
			this.property_list = new List<property_list>();
			for (int i = 0; i < property_list_count; i++)
			{
				property_list property_list_item = new property_list();
				property_list_item.fromBinary(reader);
				this.property_list.Add(property_list_item);
			}
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.can_have);
			writer.write_int(this.lev);
			writer.write_int(this.step);
			ushort property_list_count = (ushort)this.property_list.Count;
			writer.write_short(property_list_count);
			for (int i = 0; i < property_list_count; i++)
			{
				this.property_list[i].toBinary(writer);
			}
		}
	}
}
