/*
 * Packet 0xD24C has no fields. fromBinary reads nothing and toBinary writes nothing, so the Id
 * alone carries the message.
 */
using st.net.NetBase;

public class pt_open_svr_five_day_camp_d24c : Pt
{
	public pt_open_svr_five_day_camp_d24c()
	{
		Id = 0xD24C;
	}

	public override Pt createNew()
	{
		return new pt_open_svr_five_day_camp_d24c();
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
