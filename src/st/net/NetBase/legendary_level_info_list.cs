/*
 * Serializes a type and lev pair as two uints, type first, through a caller-supplied reader or
 * writer.
 */
namespace st.net.NetBase
{
	public class legendary_level_info_list
	{
		public uint type;
		public uint lev;
		public legendary_level_info_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			type = reader.Read_uint();
			lev = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(type);
			writer.write_int(lev);
		}
	}
}
