/*
 * Message 61729 lays out start and end times, the amount spent and a description, then a
 * ushort-counted list of daily_acc_cost_des tiers. It has the same shape as the continuous
 * recharge message apart from the element type. Both methods walk the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 每日累计消费信息 61729
public class pt_daily_acc_cost_f121 : st.net.NetBase.Pt
{
	public uint startTime;
	public uint endTime;
	public uint cost_coin;
	public string desc;
	public List<daily_acc_cost_des> datas = new List<daily_acc_cost_des>();
	public pt_daily_acc_cost_f121()
	{
		Id = 61729; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_daily_acc_cost_f121();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		cost_coin = reader.Read_uint();
		desc = reader.Read_str();
		// The count follows the variable-length desc, so it is located only after the string has
		// been read.
		ushort datasLen = reader.Read_ushort();
		datas = new List<daily_acc_cost_des>();
		for (int i = 0; i < datasLen; ++i)
		{
			daily_acc_cost_des val = new daily_acc_cost_des();
			val.fromBinary(reader);
			datas.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(cost_coin);
		writer.write_str(desc);
		ushort datasLen = (ushort)datas.Count;
		writer.write_short(datasLen);
		for (int i = 0; i < datasLen; ++i)
		{
			daily_acc_cost_des val = datas[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
