using st.net.NetBase;

public class pt_guild_commonality_d114 : Pt
{
	public ulong guild_id;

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
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.guild_id);
		return writer.data;
	}
}
