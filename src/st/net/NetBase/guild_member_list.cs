/*
 * A record of a 64-bit uid, name, four unsigned 32-bit values, a one-byte online flag and
 * last_logout_time. online is the only field read and written as a single byte, so the record is 8
 * + 2 + name bytes + 16 + 1 + 4, which gives 36 bytes for a 5-byte name.
 */
namespace st.net.NetBase
{
	public class guild_member_list
	{
		public ulong uid;                        //UID
		public string name;                      //名字
		public uint lev;                         //等级
		public uint vip;                         //VIP等级
		public uint head_id;                     //头像ID
		public uint position;                    //职位 1会长 2副会长 3长老 4成员
		public byte online;                      //在线1, 离线0
		public uint last_logout_time;            //上次的登出时间

		public guild_member_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			uid = reader.Read_ulong();
			name = reader.Read_str();
			lev = reader.Read_uint();
			vip = reader.Read_uint();
			head_id = reader.Read_uint();
			position = reader.Read_uint();
			online = reader.Read_byte();
			last_logout_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.uid);
			writer.write_str(this.name);
			writer.write_int(this.lev);
			writer.write_int(this.vip);
			writer.write_int(this.head_id);
			writer.write_int(this.position);
			writer.write_byte(this.online);
			writer.write_int(this.last_logout_time);
		}
	}
}
