/*
 * Converts start, end and close times, a text field and a list of act_point_package_des entries to
 * bytes and back, in the same field order both ways.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_point_package_f079 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint close_time;
	public string desc;
	public List<act_point_package_des> datas = new List<act_point_package_des>();

	public pt_gm_act_point_package_f079()
	{
		Id = 61561;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_point_package_f079();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		close_time = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		// This 16-bit count decides how many entries are decoded next; a value of 3 runs the loop
		// three times, with each entry advancing the shared reader.
		ushort datas_len = reader.Read_ushort();
		datas = new List<act_point_package_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			act_point_package_des v = new act_point_package_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(close_time);
		writer.write_str(desc);
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			act_point_package_des each = (act_point_package_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
