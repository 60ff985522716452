/*
 * A 20-byte record of five unsigned 32-bit values, etype, estate, estar, egs and lev;
 * pt_usr_info_entourage_f144 reads one of these per entry after its count.
 */
namespace st.net.NetBase
{
	public class entourage_info_list
	{
		public uint etype;
		public uint estate;
		public uint estar;
		public uint egs;
		public uint lev;

		public entourage_info_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.etype = reader.Read_uint();
			this.estate = reader.Read_uint();
			this.estar = reader.Read_uint();
			this.egs = reader.Read_uint();
			this.lev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.etype);
			writer.write_int(this.estate);
			writer.write_int(this.estar);
			writer.write_int(this.egs);
			writer.write_int(this.lev);
		}
	}
}
