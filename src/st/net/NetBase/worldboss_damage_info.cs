/*
 * One row of rank, a 64-bit uid, name, damage and inspire_lv. Both methods visit these in the same
 * order, mixing uint, ulong and string values.
 */
namespace st.net.NetBase
{
	public class worldboss_damage_info
	{
		public uint rank;
		public ulong uid;
		public string name;
		public uint damage;
		public uint inspire_lv;

		public worldboss_damage_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.rank = reader.Read_uint();
			this.uid = reader.Read_ulong();
			this.name = reader.Read_str();
			this.damage = reader.Read_uint();
			this.inspire_lv = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.rank);
			writer.write_long(this.uid);
			writer.write_str(this.name);
			writer.write_int(this.damage);
			writer.write_int(this.inspire_lv);
		}
	}
}
