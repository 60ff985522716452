/*
 * Carries message 0xF141 as one 4-byte unsigned state; fromBinary stores whatever value arrives
 * without checking it against the states listed below.
 */
using st.net.NetBase;

/// <summary>
/// VIP每日奖励状态:0可领取 2今天已领取
/// </summary>
public class pt_vip_daily_reward_f141 : Pt
{
	public uint state;

	public pt_vip_daily_reward_f141()
	{
		Id = 0xF141;
	}

	public override Pt createNew()
	{
		return new pt_vip_daily_reward_f141();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.state = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.state);
		return writer.data;
	}
}
