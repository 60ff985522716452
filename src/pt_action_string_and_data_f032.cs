/*
 * Action message 0xF032 with an action code, an int and a string; fromBinary and toBinary must
 * keep the same field order, since the bytes carry no field names.
 */
using st.net.NetBase;

public class pt_action_string_and_data_f032 : Pt
{
	public int action;
	public int data1;
	public string data2;

	public pt_action_string_and_data_f032()
	{
		Id = 0xF032;
	}

	public override Pt createNew()
	{
		return new pt_action_string_and_data_f032();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.action = reader.Read_int();
		this.data1 = reader.Read_int();
		this.data2 = reader.Read_str();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.action);
		writer.write_int(this.data1);
		writer.write_str(this.data2);
		return writer.data;
	}
}
