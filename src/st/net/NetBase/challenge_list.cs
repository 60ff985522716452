/*
 * A record of a 64-bit id, a name string and seven unsigned 32-bit values from prof to safe_time,
 * read and written in one fixed order through the caller's reader or writer. Its size is 8 + 2 +
 * name bytes + 28, so a 6-byte name makes a 44-byte record.
 */
namespace st.net.NetBase
{
	public class challenge_list
	{
		public ulong id;
		public string name;
		public uint prof;
		public uint headid;
		public uint rank;
		public uint fighting;
		public uint efighting;
		public uint inspire;
		public uint safe_time;

		public challenge_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.id = reader.Read_ulong();
			this.name = reader.Read_str();
			this.prof = reader.Read_uint();
			this.headid = reader.Read_uint();
			this.rank = reader.Read_uint();
			this.fighting = reader.Read_uint();
			this.efighting = reader.Read_uint();
			this.inspire = reader.Read_uint();
			this.safe_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.id);
			writer.write_str(this.name);
			writer.write_int(this.prof);
			writer.write_int(this.headid);
			writer.write_int(this.rank);
			writer.write_int(this.fighting);
			writer.write_int(this.efighting);
			writer.write_int(this.inspire);
			writer.write_int(this.safe_time);
		}
	}
}
