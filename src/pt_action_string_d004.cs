/*
 * Action message 0xD004 pairing an action code with one string, read and written in that order;
 * createNew gives a blank instance of the same type.
 */
using st.net.NetBase;

public class pt_action_string_d004 : Pt
{
	public int action;
	public string data;

	public pt_action_string_d004()
	{
		Id = 0xD004;
	}

	public override Pt createNew()
	{
		return new pt_action_string_d004();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.action = reader.Read_int();
		this.data = reader.Read_str();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.action);
		writer.write_str(this.data);
		return writer.data;
	}
}
