/*
 * Carries a single unsigned 64-bit uid, the record's only field on the wire.
 */
namespace st.net.NetBase
{
	public class team_member_list
	{
		public ulong uid;

		public team_member_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.uid = reader.Read_ulong();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.uid);
		}
	}
}
