/*
 * An 8-byte record of etype then revive_time, each an unsigned 32-bit value read and written in
 * that order.
 */
namespace st.net.NetBase
{
	public class dead_entourage_list
	{
		public uint etype;
		public uint revive_time;

		public dead_entourage_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.etype = reader.Read_uint();
			this.revive_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.etype);
			writer.write_int(this.revive_time);
		}
	}
}
