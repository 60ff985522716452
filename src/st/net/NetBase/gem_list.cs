/*
 * A 12-byte record of gem_id, gem_lev and gem_exp, each unsigned 32-bit, read and written in that
 * order.
 */
namespace st.net.NetBase
{
	public class gem_list
	{
		public uint gem_id;
		public uint gem_lev;
		public uint gem_exp;

		public gem_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.gem_id = reader.Read_uint();
			this.gem_lev = reader.Read_uint();
			this.gem_exp = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.gem_id);
			writer.write_int(this.gem_lev);
			writer.write_int(this.gem_exp);
		}
	}
}
