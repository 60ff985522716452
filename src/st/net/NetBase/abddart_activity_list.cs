/*
 * Reads and writes activity_id, activity_state and activity_time as one 12-byte record within a
 * larger message, moving the shared reader or writer forward by exactly that amount.
 */
namespace st.net.NetBase
{
	public class abddart_activity_list
	{
		public uint activity_id;
		public uint activity_state;
		public uint activity_time;

		public abddart_activity_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.activity_id = reader.Read_uint();
			this.activity_state = reader.Read_uint();
			this.activity_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.activity_id);
			writer.write_int(this.activity_state);
			writer.write_int(this.activity_time);
		}
	}
}
