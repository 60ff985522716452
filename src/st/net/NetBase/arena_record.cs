/*
 * A record of chall_name followed by three unsigned 32-bit values; because the name comes first
 * and varies in length, the record is 14 bytes plus the name's UTF-8 length.
 */
namespace st.net.NetBase
{
	public class arena_record
	{
		public string chall_name;
		public uint sort;
		public uint chg_rank;
		public uint time;

		public arena_record()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.chall_name = reader.Read_str();
			this.sort = reader.Read_uint();
			this.chg_rank = reader.Read_uint();
			this.time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_str(this.chall_name);
			writer.write_int(this.sort);
			writer.write_int(this.chg_rank);
			writer.write_int(this.time);
		}
	}
}
