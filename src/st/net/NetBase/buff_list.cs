/*
 * An 8-byte record of id then end_time, both unsigned 32-bit, read and written in that order.
 */
namespace st.net.NetBase
{
	public class buff_list
	{
		public uint id;
		public uint end_time;

		public buff_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.id = reader.Read_uint();
			this.end_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.id);
			writer.write_int(this.end_time);
		}
	}
}
