/*
 * Maps start, end and close times, a text field and a counted list of act_lottery_carousel_des
 * entries to and from bytes, using the same field order in both directions.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_lottery_carousel_f056 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint close_time;
	public string desc;
	public List<act_lottery_carousel_des> datas = new List<act_lottery_carousel_des>();

	public pt_gm_act_lottery_carousel_f056()
	{
		Id = 61526;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_lottery_carousel_f056();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		close_time = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<act_lottery_carousel_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			act_lottery_carousel_des v = new act_lottery_carousel_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(close_time);
		writer.write_str(desc);
		// The length goes out before the entries so the decoder knows how many to read. Casting to
		// ushort wraps counts above 65535; for example, 65537 becomes 1.
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			act_lottery_carousel_des each = (act_lottery_carousel_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
