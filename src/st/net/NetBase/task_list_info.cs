/*
 * Holds task_id, task_step and task_status as three unsigned values, decoded and encoded in the
 * same field order.
 */
namespace st.net.NetBase
{
	public class task_list_info
	{
		public uint task_id;
		public uint task_step;
		public uint task_status;

		public task_list_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.task_id = reader.Read_uint();
			this.task_step = reader.Read_uint();
			this.task_status = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.task_id);
			writer.write_int(this.task_step);
			writer.write_int(this.task_status);
		}
	}
}
