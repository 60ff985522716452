/*
 * An 8-byte record of entourage_id then fetter_lev, both unsigned 32-bit, kept in the same order
 * on read and write.
 */
namespace st.net.NetBase
{
	public class entourage_fetter_info
	{
		public uint entourage_id;
		public uint fetter_lev;

		public entourage_fetter_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.entourage_id = reader.Read_uint();
			this.fetter_lev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.entourage_id);
			writer.write_int(this.fetter_lev);
		}
	}
}
