/*
 * Packet 0xD11D has no fields. fromBinary reads nothing and toBinary writes nothing, so the Id
 * alone carries the message.
 */
using st.net.NetBase;

public class pt_guild_copy_trophy_d11d : Pt
{
	public pt_guild_copy_trophy_d11d()
	{
		Id = 0xD11D;
	}

	public override Pt createNew()
	{
		return new pt_guild_copy_trophy_d11d();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		return writer.data;
	}
}
