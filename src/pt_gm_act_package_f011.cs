/*
 * Holds a start time, an end time, a text field and a list of gm_act_package_des entries, with
 * fromBinary and toBinary mirroring each other field by field.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_package_f011 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public List<gm_act_package_des> datas = new List<gm_act_package_des>();

	public pt_gm_act_package_f011()
	{
		Id = 61457;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_package_f011();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<gm_act_package_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_package_des v = new gm_act_package_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		// A fresh writer on each call keeps output from earlier calls out of the returned bytes,
		// and writer.data is what the caller receives.
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_package_des each = (gm_act_package_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
