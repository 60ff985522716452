/*
 * Holds rebate data for packet 0xF140 as three uints in the order state, diamond, exp. Both
 * methods use that order.
 */
using st.net.NetBase;

/// <summary>
/// 充值返利信息:state 0没有返利 1可领取,以及可领取的钻石和经验
/// </summary>
public class pt_recharge_rebate_f140 : Pt
{
	public uint state;
	public uint diamond;
	public uint exp;

	public pt_recharge_rebate_f140()
	{
		Id = 0xF140;
	}

	public override Pt createNew()
	{
		return new pt_recharge_rebate_f140();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.state = reader.Read_uint();
		this.diamond = reader.Read_uint();
		this.exp = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.state);
		writer.write_int(this.diamond);
		writer.write_int(this.exp);
		return writer.data;
	}
}
