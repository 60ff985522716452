/*
 * Recharge-gift event state: start and end times, total and same-day recharge and spend sums, then
 * a counted list of gift_des entries. Six uint fields come before the ushort count, and toBinary
 * writes them in the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_gift_recharge_info_d304 : Pt
{
	public uint startTime;			// 开始时间
	public uint endTime;			// 结束时间
	public uint allRecharge;		// 累计充值元宝数
	public uint allSpend;			// 累计消费元宝数
	public uint dayRecharge;		// 当日累计充值元宝数
	public uint daySpend;			// 当日累计消费元宝数
	public List<gift_des> gifts = new List<gift_des>();	// 数据

	public pt_gift_recharge_info_d304()
	{
		base.Id = 54020;
	}
	
	public override Pt createNew()
	{
		return new pt_gift_recharge_info_d304();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Times are kept as the raw uint values received. No conversion happens here.
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		allRecharge = reader.Read_uint();
		allSpend = reader.Read_uint();
		dayRecharge = reader.Read_uint();
		daySpend = reader.Read_uint();
		ushort gifts_num = reader.Read_ushort();
		// Rebuilt on each decode, so gifts from an earlier message do not remain.
		gifts = new List<gift_des>();
		for (int i = 0; i < gifts_num; i++)
		{
			gift_des _gifts = new gift_des();
			_gifts.fromBinary(reader);
			gifts.Add(_gifts);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(allRecharge);
		writer.write_int(allSpend);
		writer.write_int(dayRecharge);
		writer.write_int(daySpend);
		ushort gifts_num = (ushort)gifts.Count;
		// The count is cast to ushort and reused as the loop bound, so at most 65535 gifts are
		// written.
		writer.write_short(gifts_num);
		for (int i = 0; i < gifts_num; i++)
		{
			gift_des _gifts = gifts[i];
			_gifts.toBinary(writer);
		}
		return writer.data;
	}
}
