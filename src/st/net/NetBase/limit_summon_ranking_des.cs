/*
 * One summon ranking row with rank, name, prof and times, where name is the only string, and both
 * methods use this order so a round trip keeps every field.
 */
namespace st.net.NetBase
{
	public class limit_summon_ranking_des
	{
		public uint rank;
		public string name;
		public uint prof;
		public uint times;

		public limit_summon_ranking_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.rank = reader.Read_uint();
			this.name = reader.Read_str();
			this.prof = reader.Read_uint();
			this.times = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.rank);
			writer.write_str(this.name);
			writer.write_int(this.prof);
			writer.write_int(this.times);
		}
	}
}
