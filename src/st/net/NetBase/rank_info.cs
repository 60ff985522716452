/*
 * One leaderboard row mixing unsigned integers, a 64-bit uid and three strings, which fromBinary
 * and toBinary walk in one order: rank, uid, name, the numbers, guild and hero names, then hero
 * star and level.
 */
namespace st.net.NetBase
{
	public class rank_info
	{
		public uint rank;
		public ulong uid;
		public string name;
		public uint lev;
		public uint fighting;
		public uint data;
		public string guild_name;
		public string hero_name;
		public uint hero_star;
		public uint hero_lev;

		public rank_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.rank = reader.Read_uint();
			// uid is the only 64-bit field here and pairs with write_long in toBinary.
			this.uid = reader.Read_ulong();
			this.name = reader.Read_str();
			this.lev = reader.Read_uint();
			this.fighting = reader.Read_uint();
			this.data = reader.Read_uint();
			this.guild_name = reader.Read_str();
			this.hero_name = reader.Read_str();
			this.hero_star = reader.Read_uint();
			this.hero_lev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.rank);
			writer.write_long(this.uid);
			writer.write_str(this.name);
			writer.write_int(this.lev);
			writer.write_int(this.fighting);
			writer.write_int(this.data);
			writer.write_str(this.guild_name);
			writer.write_str(this.hero_name);
			writer.write_int(this.hero_star);
			writer.write_int(this.hero_lev);
		}
	}
}
