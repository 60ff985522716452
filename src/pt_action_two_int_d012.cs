/*
 * Holds a signed action code and two 64-bit values for packet Id 0xD012. Both methods use the same
 * order: action, then data_One, then data_Two.
 */
using st.net.NetBase;

public class pt_action_two_int_d012 : Pt
{
	public int action;
	public ulong data_One;
	public ulong data_Two;

	public pt_action_two_int_d012()
	{
		Id = 0xD012;
	}

	public override Pt createNew()
	{
		return new pt_action_two_int_d012();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.action = reader.Read_int();
		this.data_One = reader.Read_ulong();
		this.data_Two = reader.Read_ulong();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.action);
		// Both ulong fields are written with write_long, which pairs with the Read_ulong calls in
		// fromBinary.
		writer.write_long(this.data_One);
		writer.write_long(this.data_Two);
		return writer.data;
	}
}
