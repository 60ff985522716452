/*
 * Holds two strings for packet 0xD119, user_name then guild_name. Both fields are strings, so
 * swapping their order in one method would exchange the values instead of failing.
 */
using st.net.NetBase;

public class pt_invite_join_guild_d119 : Pt
{
	public string user_name;
	public string guild_name;
	public pt_invite_join_guild_d119()
	{
		Id = 0xD119;
	}

	public override Pt createNew()
	{
		return new pt_invite_join_guild_d119();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.user_name = reader.Read_str();
		this.guild_name = reader.Read_str();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(this.user_name);
		writer.write_str(this.guild_name);
		return writer.data;
	}
}
