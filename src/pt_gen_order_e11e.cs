/*
 * Carries an order request: a type code then an order string, which toBinary writes in the same
 * order that fromBinary reads them.
 */
using st.net.NetBase;

public class pt_gen_order_e11e : Pt
{
	public uint type;				// 类型 (1, "兑换时装"), (2, "充值钻石"), (3, "")
	public string order;			// 具体充值的订单

	public pt_gen_order_e11e()
	{
		base.Id = 57630;
	}
	
	public override Pt createNew()
	{
		return new pt_gen_order_e11e();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_uint();
		order = reader.Read_str();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		writer.write_str(order);
		return writer.data;
	}
}
