/*
 * Carries one payload of fixed-width start, end and close times, a day count, a text field and a
 * counted list of acc_login_des entries. fromBinary and toBinary walk the fields in the same
 * order, so a new field must go at the same position in both methods or every later value will be
 * decoded from the wrong bytes.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_acc_login_f077 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint close_time;
	public uint days;
	public string desc;
	public List<acc_login_des> datas = new List<acc_login_des>();

	public pt_gm_act_acc_login_f077()
	{
		// Every constructed instance, including those made by createNew, starts with this Id.
		Id = 61559;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_acc_login_f077();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		close_time = (uint)reader.Read_uint();
		days = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<acc_login_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			acc_login_des v = new acc_login_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(close_time);
		writer.write_int(days);
		writer.write_str(desc);
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			acc_login_des each = (acc_login_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
