/*
 * One skill entry as used in a home building's institue_skill list: id, level and status, read and
 * written as three unsigned integers in fixed order.
 */
namespace st.net.NetBase
{
	public class institue_skill_list
	{
		public uint skill_id;
		public uint skill_lev;
		public uint status;

		public institue_skill_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.skill_id = reader.Read_uint();
			this.skill_lev = reader.Read_uint();
			this.status = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.skill_id);
			writer.write_int(this.skill_lev);
			writer.write_int(this.status);
		}
	}
}
