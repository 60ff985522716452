/*
 * Message 61728 holds start and end times followed directly by a ushort-counted list of
 * daily_acc_recharge_des entries. Unlike the daily spend message, it has no amount or description
 * field between them.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 每日累计充值信息 61728
public class pt_daily_acc_recharge_info_f120 : st.net.NetBase.Pt
{
	public uint startTime;
	public uint endTime;
	public List<daily_acc_recharge_des> datas = new List<daily_acc_recharge_des>();
	public pt_daily_acc_recharge_info_f120()
	{
		Id = 61728; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_daily_acc_recharge_info_f120();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		// The count follows the two time values directly, and the entries after it are read by
		// each element's own fromBinary.
		ushort datasLen = reader.Read_ushort();
		datas = new List<daily_acc_recharge_des>();
		for (int i = 0; i < datasLen; ++i)
		{
			daily_acc_recharge_des val = new daily_acc_recharge_des();
			val.fromBinary(reader);
			datas.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		ushort datasLen = (ushort)datas.Count;
		writer.write_short(datasLen);
		for (int i = 0; i < datasLen; ++i)
		{
			daily_acc_recharge_des val = datas[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
