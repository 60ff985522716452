/*
 * One scene branch entry made of a branch id and a people count, two unsigned integers read and
 * written in that order.
 */
namespace st.net.NetBase
{
	public class scene_branching_info
	{
		public uint branching_id;
		public uint people_number;

		public scene_branching_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.branching_id = reader.Read_uint();
			this.people_number = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.branching_id);
			writer.write_int(this.people_number);
		}
	}
}
