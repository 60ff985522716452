/*
 * A property entry whose prop_name is a signed int, unlike num, and is therefore read with
 * Read_int.
 */
namespace st.net.NetBase
{
	public class prop_entry
	{
		public int prop_name;
		public uint num;

		public prop_entry()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.prop_name = reader.Read_int();
			this.num = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.prop_name);
			writer.write_int(this.num);
		}
	}
}
