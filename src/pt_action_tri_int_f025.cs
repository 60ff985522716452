/*
 * Action message 0xF025 with an action code followed by three 64-bit values, read and written in
 * the order One, Two, Three; changing the order on one side alone would shift every later field.
 */
using st.net.NetBase;

public class pt_action_tri_int_f025 : Pt
{
	public int action;
	public ulong data_One;
	public ulong data_Two;
	public ulong data_Three;

	public pt_action_tri_int_f025()
	{
		Id = 0xF025;
	}

	public override Pt createNew()
	{
		return new pt_action_tri_int_f025();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.action = reader.Read_int();
		this.data_One = reader.Read_ulong();
		this.data_Two = reader.Read_ulong();
		this.data_Three = reader.Read_ulong();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.action);
		writer.write_long(this.data_One);
		writer.write_long(this.data_Two);
		writer.write_long(this.data_Three);
		return writer.data;
	}
}
