/*
 * A record of name, a signed 32-bit item and an unsigned num; item's bits pass through unchanged,
 * so -1 round-trips as -1.
 */
namespace st.net.NetBase
{
	public class gamble_record
	{
		public string name;
		public int item;
		public uint num;

		public gamble_record()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.name = reader.Read_str();
			this.item = reader.Read_int();
			this.num = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_str(this.name);
			writer.write_int(this.item);
			writer.write_int(this.num);
		}
	}
}
