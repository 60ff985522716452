/*
 * Holds a clothes model's type, state and level as three unsigned integers, read and written in
 * matching order.
 */
namespace st.net.NetBase
{
	public class item_model_clothes
	{
		public uint type;
		public uint state;
		public uint lev;

		public item_model_clothes()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.type = reader.Read_uint();
			this.state = reader.Read_uint();
			this.lev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.type);
			writer.write_int(this.state);
			writer.write_int(this.lev);
		}
	}
}
