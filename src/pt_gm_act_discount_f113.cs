/*
 * Serializes a start time, an end time, a text field and a list of gm_act_discount_des entries.
 * There is no close_time here, so the layout begins with just two uint values.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_discount_f113 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public List<gm_act_discount_des> datas = new List<gm_act_discount_des>();

	public pt_gm_act_discount_f113()
	{
		Id = 61715;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_discount_f113();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		// A fresh list replaces any earlier contents, and a count of 0 leaves an empty list rather
		// than null.
		datas = new List<gm_act_discount_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_discount_des v = new gm_act_discount_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_discount_des each = (gm_act_discount_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
