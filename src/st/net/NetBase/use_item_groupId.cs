/*
 * Pairs group_id with group_id_time, both unsigned, read and written in the same order.
 */
namespace st.net.NetBase
{
	public class use_item_groupId
	{
		public uint group_id;
		public uint group_id_time;

		public use_item_groupId()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.group_id = reader.Read_uint();
			this.group_id_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.group_id);
			writer.write_int(this.group_id_time);
		}
	}
}
