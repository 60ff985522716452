/*
 * One matched player entry: a name followed by level and prof, read and written name first in both
 * methods.
 */
namespace st.net.NetBase
{
	public class match_succ_list
	{
		public string name;
		public uint lev;
		public uint prof;

		public match_succ_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.name = reader.Read_str();
			this.lev = reader.Read_uint();
			this.prof = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_str(this.name);
			writer.write_int(this.lev);
			writer.write_int(this.prof);
		}
	}
}
