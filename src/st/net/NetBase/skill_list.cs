/*
 * Carries one skillId and skillLev pair, read and written as two unsigned values in the same
 * order.
 */
namespace st.net.NetBase
{
	public class skill_list
	{
		public uint skillId;
		public uint skillLev;

		public skill_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.skillId = reader.Read_uint();
			this.skillLev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.skillId);
			writer.write_int(this.skillLev);
		}
	}
}
