/*
 * Carries start and end times, a text field, an exchange_score value and a list of gm_act_sale_des
 * entries. exchange_score sits between desc and the list count in both methods, so the count is
 * read only after it.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_sale_f116 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public uint exchange_score;
	public List<gm_act_sale_des> datas = new List<gm_act_sale_des>();

	public pt_gm_act_sale_f116()
	{
		Id = 61718;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_sale_f116();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		exchange_score = (uint)reader.Read_uint();
		ushort datas_len = reader.Read_ushort();
		// As in every decode here, a new list replaces the old one before any entries are added.
		datas = new List<gm_act_sale_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_sale_des v = new gm_act_sale_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		writer.write_int(exchange_score);
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			gm_act_sale_des each = (gm_act_sale_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
