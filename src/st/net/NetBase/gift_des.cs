/*
 * A record of type, starNum and picked as unsigned 32-bit values, then a two-byte count and that
 * many item_list products. Reading replaces products with a fresh list, so a reused instance keeps
 * none of its earlier items; the fixed part is 14 bytes including the count.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class gift_des
	{
		public uint type;
		public uint starNum;
		public uint picked;
		public List<item_list> products = new List<item_list>();

		public gift_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.type = reader.Read_uint();
			this.starNum = reader.Read_uint();
			this.picked = reader.Read_uint();
			ushort products_count = reader.Read_ushort();
			this.products = new List<item_list>();
			for (int i = 0; i < products_count; i++)
			{
				item_list products_item = new item_list();
				products_item.fromBinary(reader);
				this.products.Add(products_item);
			}
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.type);
			writer.write_int(this.starNum);
			writer.write_int(this.picked);
			ushort products_count = (ushort)this.products.Count;
			writer.write_short(products_count);
			for (int i = 0; i < products_count; i++)
			{
				this.products[i].toBinary(writer);
			}
		}
	}
}
