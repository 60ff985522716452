/*
 * Reads or writes an arena_store_info_list pair, id then num, as two uints on a caller's reader or
 * writer.
 */
namespace st.net.NetBase
{
	public class arena_store_info_list
	{
		public uint id;
		public uint num;
		public arena_store_info_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			num = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_int(num);
		}
	}
}
