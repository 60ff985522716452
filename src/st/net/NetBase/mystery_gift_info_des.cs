/*
 * Serializes one mystery_gift_info_des record in this order: id and type, gift_name and
 * originalPrice as strings, presentPrice, checkpoint and status as uints, discount and backpic as
 * strings, then a count-prefixed item_list reward_list. Strings and uints alternate, so each read
 * depends on the previous one having consumed exactly its bytes.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class mystery_gift_info_des
	{
		public uint id;
		public uint type;
		public string gift_name;
		public string originalPrice;
		public uint presentPrice;
		public uint checkpoint;
		public uint status;
		public string discount;
		public string backpic;
		public List<item_list> reward_list = new List<item_list>();
		public mystery_gift_info_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			type = reader.Read_uint();
			gift_name = reader.Read_str();
			// originalPrice travels as a string while presentPrice travels as a uint; changing
			// either type in only one method would misalign everything after it.
			originalPrice = reader.Read_str();
			presentPrice = reader.Read_uint();
			checkpoint = reader.Read_uint();
			status = reader.Read_uint();
			discount = reader.Read_str();
			backpic = reader.Read_str();
			var reward_list_size = reader.Read_ushort();
			this.reward_list = new List<item_list>();
			for(int index=0; index < reward_list_size; index++)
			{
				item_list item = new item_list();
				item.fromBinary(reader);
				this.reward_list.Add(item);
			}
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_int(type);
			writer.write_str(gift_name);
			writer.write_str(originalPrice);
			writer.write_int(presentPrice);
			writer.write_int(checkpoint);
			writer.write_int(status);
			writer.write_str(discount);
			writer.write_str(backpic);
			ushort reward_list_size = (ushort)reward_list.Count;
			writer.write_short(reward_list_size);
			for(int index = 0; index < reward_list_size; index++)
			{
				item_list item = reward_list[index];
				item.toBinary(writer);
			}
		}
	}
}
