/*
 * A resource type paired with its amount, both unsigned, read and written type first.
 */
namespace st.net.NetBase
{
	public class resource_list
	{
		public uint type;
		public uint num;

		public resource_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.type = reader.Read_uint();
			this.num = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.type);
			writer.write_int(this.num);
		}
	}
}
