/*
 * Carries one mail message: an id and a type, title and body strings, two more integers, then a
 * ushort-prefixed attachment list of item_list records, all read and written in the same order.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class mail_list
	{
		public uint mail_id;
		public uint mail_type;
		public string title;
		public string content;
		public uint end_time;
		public uint is_read;
		public List<item_list> items = new List<item_list>();

		public mail_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.mail_id = reader.Read_uint();
			this.mail_type = reader.Read_uint();
			this.title = reader.Read_str();
			this.content = reader.Read_str();
			this.end_time = reader.Read_uint();
			this.is_read = reader.Read_uint();
			// The attachment list is recreated on every read, and a zero count leaves it empty.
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
			writer.write_int(this.mail_id);
			writer.write_int(this.mail_type);
			writer.write_str(this.title);
			writer.write_str(this.content);
			writer.write_int(this.end_time);
			writer.write_int(this.is_read);
			// A count past 65,535 wraps in the cast, and the loop writes only the wrapped number
			// of attachments.
			ushort items_count = (ushort)this.items.Count;
			writer.write_short(items_count);
			for (int i = 0; i < items_count; i++)
			{
				this.items[i].toBinary(writer);
			}
		}
	}
}
