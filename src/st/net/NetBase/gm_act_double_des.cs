/*
 * A record of type and double_times as unsigned 32-bit values, then tab_title; since the string
 * comes last, the record is 10 bytes plus its UTF-8 length.
 */
namespace st.net.NetBase
{
	public class gm_act_double_des
	{
		public uint type;
		public uint double_times;
		public string tab_title;

		public gm_act_double_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.type = reader.Read_uint();
			this.double_times = reader.Read_uint();
			this.tab_title = reader.Read_str();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.type);
			writer.write_int(this.double_times);
			writer.write_str(this.tab_title);
		}
	}
}
