/*
 * Serializes a timed list payload: start, end and close times, a text field, then a 16-bit count
 * and that many act_recharge_point_des entries.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_recharge_point_f047 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint close_time;
	/// <summary>
	/// Read and written after the three times and before the list count.
	/// </summary>
	public string desc;
	public List<act_recharge_point_des> datas = new List<act_recharge_point_des>();

	public pt_gm_act_recharge_point_f047()
	{
		Id = 61511;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_recharge_point_f047();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		close_time = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<act_recharge_point_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			// Each entry is created empty and then filled from the shared reader, so entries must
			// decode in the same order toBinary wrote them.
			act_recharge_point_des v = new act_recharge_point_des(); v.fromBinary(reader); datas.Add(v);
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
			act_recharge_point_des each = (act_recharge_point_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
