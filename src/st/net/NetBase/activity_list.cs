/*
 * Serializes an activity_list entry as id, name and icon; the two strings go through Read_str and
 * write_str in that order.
 */
namespace st.net.NetBase
{
	public class activity_list
	{
		public uint id;
		public string name;
		public string icon;
		public activity_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			name = reader.Read_str();
			icon = reader.Read_str();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_str(name);
			writer.write_str(icon);
		}
	}
}
