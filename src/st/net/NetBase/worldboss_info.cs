/*
 * Holds boss_id, lev, state and revive_time as four unsigned values, decoded and encoded in the
 * same field order.
 */
namespace st.net.NetBase
{
	public class worldboss_info
	{
		public uint boss_id;
		public uint lev;
		public uint state;
		public uint revive_time;

		public worldboss_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.boss_id = reader.Read_uint();
			this.lev = reader.Read_uint();
			this.state = reader.Read_uint();
			this.revive_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.boss_id);
			writer.write_int(this.lev);
			writer.write_int(this.state);
			writer.write_int(this.revive_time);
		}
	}
}
