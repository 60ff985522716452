/*
 * Wraps a single illusion id, read and written as one unsigned integer.
 */
namespace st.net.NetBase
{
	public class illusion_list
	{
		public uint illusion_id;

		public illusion_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.illusion_id = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.illusion_id);
		}
	}
}
