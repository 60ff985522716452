/*
 * Serializes a type and times pair as two uints, type first, through a caller-supplied reader or
 * writer.
 */
namespace st.net.NetBase
{
	public class legendary_exp_buy_list
	{
		public uint type;
		public uint times;
		public legendary_exp_buy_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			type = reader.Read_uint();
			times = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(type);
			writer.write_int(times);
		}
	}
}
