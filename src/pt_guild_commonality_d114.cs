/*
 * Holds a guild summary for packet 0xD114. The fields are a 64-bit guild_id, the guild name, then
 * four uints (lev, exp, fighting, member_num), then the notice string. fromBinary and toBinary
 * keep the same order, so the two strings stay on either side of the numbers.
 */
using st.net.NetBase;

public class pt_guild_commonality_d114 : Pt
{
	public ulong guild_id;
	public string guild_name;
	public uint lev;
	public uint exp;
	public uint fighting;
	public uint member_num;
	public string notice;

	public pt_guild_commonality_d114()
	{
		Id = 0xD114;
	}

	public override Pt createNew()
	{
		return new pt_guild_commonality_d114();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.guild_id = reader.Read_ulong();
		this.guild_name = reader.Read_str();
		this.lev = reader.Read_uint();
		this.exp = reader.Read_uint();
		this.fighting = reader.Read_uint();
		this.member_num = reader.Read_uint();
		this.notice = reader.Read_str();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.guild_id);
		writer.write_str(this.guild_name);
		writer.write_int(this.lev);
		writer.write_int(this.exp);
		writer.write_int(this.fighting);
		writer.write_int(this.member_num);
		writer.write_str(this.notice);
		return writer.data;
	}
}
