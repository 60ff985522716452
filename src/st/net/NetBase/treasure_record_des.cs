/*
 * One record of a name string and an unsigned item value, read and written in that order.
 */
namespace st.net.NetBase
{
	public class treasure_record_des
	{
		public string name;
		public uint item;

		public treasure_record_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.name = reader.Read_str();
			this.item = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_str(this.name);
			writer.write_int(this.item);
		}
	}
}
