/*
 * A recharge tier entry of two unsigned integers, read and written with id first and reset_type
 * second.
 */
namespace st.net.NetBase
{
	public class recharge_list
	{
		public uint id;                          //充值档位ID
		public uint reset_type;                  //翻倍类型 0不翻倍 1双倍 4三倍 5其他

		public recharge_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			reset_type = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.id);
			writer.write_int(this.reset_type);
		}
	}
}
