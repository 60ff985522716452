/*
 * Message 61480 holds start and end times, a total recharge amount and a description, then a
 * ushort-counted list of continuous_recharge_des entries. fromBinary discards any previous list
 * and rebuilds it from the count. toBinary writes the current list size before the entries.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 连续充值信息 61480
public class pt_continuous_recharge_info_f028 : st.net.NetBase.Pt
{
	public uint startTime;
	public uint endTime;
	public uint total_recharge;
	public string desc;
	public List<continuous_recharge_des> datas = new List<continuous_recharge_des>();
	public pt_continuous_recharge_info_f028()
	{
		Id = 61480; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_continuous_recharge_info_f028();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		total_recharge = reader.Read_uint();
		desc = reader.Read_str();
		ushort datasLen = reader.Read_ushort();
		datas = new List<continuous_recharge_des>();
		for (int i = 0; i < datasLen; ++i)
		{
			continuous_recharge_des val = new continuous_recharge_des();
			val.fromBinary(reader);
			datas.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(total_recharge);
		writer.write_str(desc);
		// Each entry writes itself into the same writer right after this count.
		ushort datasLen = (ushort)datas.Count;
		writer.write_short(datasLen);
		for (int i = 0; i < datasLen; ++i)
		{
			continuous_recharge_des val = datas[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
