/*
 * Generic action request 0xD002 carrying only an action code, which the managers' C2S_ methods
 * fill and send.
 */
using st.net.NetBase;

public class pt_action_d002 : Pt
{
	public int action;

	public pt_action_d002()
	{
		Id = 0xD002;
	}

	public override Pt createNew()
	{
		return new pt_action_d002();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.action = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.action);
		return writer.data;
	}
}
