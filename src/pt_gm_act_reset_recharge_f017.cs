/*
 * Holds start and end times, a text field and a list of gm_act_reset_recharge_des entries.
 * fromBinary rebuilds the fields from a byte array, and toBinary produces one in the same layout.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_reset_recharge_f017 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public List<gm_act_reset_recharge_des> datas = new List<gm_act_reset_recharge_des>();

	public pt_gm_act_reset_recharge_f017()
	{
		Id = 61463;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_reset_recharge_f017();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<gm_act_reset_recharge_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_reset_recharge_des v = new gm_act_reset_recharge_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		// The cast to ushort matches Read_ushort on the decoding side. Counts above 65535 wrap, so
		// 65536 entries would be written as 0.
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_reset_recharge_des each = (gm_act_reset_recharge_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
