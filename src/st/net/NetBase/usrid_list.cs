/*
 * Carries a single unsigned headid, the record's only field on the wire.
 */
namespace st.net.NetBase
{
	public class usrid_list
	{
		public uint headid;

		public usrid_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.headid = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.headid);
		}
	}
}
