/*
 * Pairs a ulong id with a uint damage; id goes through Read_ulong and write_long, unlike the uint
 * fields elsewhere.
 */
namespace st.net.NetBase
{
	public class scene_damage_list
	{
		public ulong id;
		public uint damage;
		public scene_damage_list()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_ulong();
			damage = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_long(id);
			writer.write_int(damage);
		}
	}
}
