/*
 * An 8-byte record of id then state, both unsigned 32-bit, read and written in that order.
 */
namespace st.net.NetBase
{
	public class entourage_star_rewards
	{
		public uint id;
		public uint state;

		public entourage_star_rewards()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.id = reader.Read_uint();
			this.state = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.id);
			writer.write_int(this.state);
		}
	}
}
