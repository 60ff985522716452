/*
 * A 12-byte record: type, sort and num as unsigned 32-bit values, read and written in that order
 * through the caller's reader or writer.
 */
namespace st.net.NetBase
{
	public class achieve
	{
		public uint type;
		public uint sort;
		public uint num;

		public achieve()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.type = reader.Read_uint();
			this.sort = reader.Read_uint();
			this.num = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.type);
			writer.write_int(this.sort);
			writer.write_int(this.num);
		}
	}
}
