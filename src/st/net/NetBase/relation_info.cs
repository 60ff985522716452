/*
 * One relation entry for another player: a 64-bit uid, a name, then level, prof, camp, head id and
 * time as unsigned integers, with toBinary mirroring the read order.
 */
namespace st.net.NetBase
{
	public class relation_info
	{
		public ulong uid;
		public string name;
		public uint lev;
		public uint prof;
		public uint camp;
		public uint headid;
		public uint time;

		public relation_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.uid = reader.Read_ulong();
			this.name = reader.Read_str();
			this.lev = reader.Read_uint();
			this.prof = reader.Read_uint();
			this.camp = reader.Read_uint();
			this.headid = reader.Read_uint();
			this.time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			// uid uses write_long to match Read_ulong, and changing either side alone would shift
			// the name and everything after it.
			writer.write_long(this.uid);
			writer.write_str(this.name);
			writer.write_int(this.lev);
			writer.write_int(this.prof);
			writer.write_int(this.camp);
			writer.write_int(this.headid);
			writer.write_int(this.time);
		}
	}
}
