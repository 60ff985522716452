/*
 * Holds a skin's type, three added stats, a star count and three current stats, all unsigned
 * integers in one fixed order shared by fromBinary and toBinary.
 */
namespace st.net.NetBase
{
	public class r_skin
	{
		public uint type;
		public uint add_atk;
		public uint add_defense;
		public uint add_life;
		public uint cur_starnum;
		public uint cur_atk;
		public uint cur_defense;
		public uint cur_life;

		public r_skin()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.type = reader.Read_uint();
			this.add_atk = reader.Read_uint();
			this.add_defense = reader.Read_uint();
			this.add_life = reader.Read_uint();
			this.cur_starnum = reader.Read_uint();
			this.cur_atk = reader.Read_uint();
			this.cur_defense = reader.Read_uint();
			this.cur_life = reader.Read_uint();
		}

		/// <summary>
		/// Every field is a uint sent through write_int, so the eight writes must line up one for
		/// one with the eight reads.
		/// </summary>
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.type);
			writer.write_int(this.add_atk);
			writer.write_int(this.add_defense);
			writer.write_int(this.add_life);
			writer.write_int(this.cur_starnum);
			writer.write_int(this.cur_atk);
			writer.write_int(this.cur_defense);
			writer.write_int(this.cur_life);
		}
	}
}
