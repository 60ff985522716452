/*
 * A record of a 64-bit guild_id, guild_name, lev, member_num and president_name; with two strings
 * its size is 20 bytes plus both names' UTF-8 lengths, and a null name written as zero length
 * reads back as an empty string.
 */
namespace st.net.NetBase
{
	public class guild_info_list
	{
		public ulong guild_id;                   //公会ID
		public string guild_name;                //公会名字
		public uint lev;                         //公会等级
		public uint member_num;                  //成员数
		public string president_name;            //会长名字

		public guild_info_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			guild_id = reader.Read_ulong();
			guild_name = reader.Read_str();
			lev = reader.Read_uint();
			member_num = reader.Read_uint();
			president_name = reader.Read_str();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.guild_id);
			writer.write_str(this.guild_name);
			writer.write_int(this.lev);
			writer.write_int(this.member_num);
			writer.write_str(this.president_name);
		}
	}
}
