/*
 * Holds id, state, start_time and end_time as four unsigned values, read and written in one fixed
 * order.
 */
namespace st.net.NetBase
{
	public class system_activity_info
	{
		public uint id;
		public uint state;
		public uint start_time;
		public uint end_time;

		public system_activity_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			// Reads must follow the writer's field order; swapping two lines would shift every
			// later value.
			this.id = reader.Read_uint();
			this.state = reader.Read_uint();
			this.start_time = reader.Read_uint();
			this.end_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.id);
			writer.write_int(this.state);
			writer.write_int(this.start_time);
			writer.write_int(this.end_time);
		}
	}
}
