/*
 * Encodes start and end times, a text field and a length-prefixed list of gm_act_exchange_des
 * entries, and decodes them in the same order into a newly allocated list.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_exchange_f115 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public List<gm_act_exchange_des> datas = new List<gm_act_exchange_des>();

	public pt_gm_act_exchange_f115()
	{
		Id = 61717;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_exchange_f115();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<gm_act_exchange_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_exchange_des v = new gm_act_exchange_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		// Count is narrowed to ushort to match the 16-bit length that Read_ushort reads back, so
		// lists beyond 65535 entries would wrap.
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_exchange_des each = (gm_act_exchange_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
