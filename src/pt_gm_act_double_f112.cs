/*
 * Converts a start/end time pair, a text field and a list of gm_act_double_des entries to and from
 * bytes. Each entry encodes and decodes itself against the shared reader or writer.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_double_f112 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public List<gm_act_double_des> datas = new List<gm_act_double_des>();

	public pt_gm_act_double_f112()
	{
		Id = 61714;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_double_f112();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<gm_act_double_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			// Each entry reads from the same reader, so it must consume exactly its own bytes or
			// every later entry and field will be misread.
			gm_act_double_des v = new gm_act_double_des(); v.fromBinary(reader); datas.Add(v);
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
			gm_act_double_des each = (gm_act_double_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
