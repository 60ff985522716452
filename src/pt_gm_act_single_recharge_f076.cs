/*
 * Serializes start, end and close times, a text field and a counted list of single_recharge_des
 * entries, with fromBinary reading exactly the order that toBinary writes.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_single_recharge_f076 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint close_time;
	public string desc;
	public List<single_recharge_des> datas = new List<single_recharge_des>();

	public pt_gm_act_single_recharge_f076()
	{
		Id = 61558;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_single_recharge_f076();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		close_time = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		// The list is reallocated on every decode, so a count of 0 gives an empty list and old
		// entries never mix with new ones.
		datas = new List<single_recharge_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			single_recharge_des v = new single_recharge_des(); v.fromBinary(reader); datas.Add(v);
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
		// Entries are written in list order, which is the order fromBinary restores them in.
		for (int i = 0; i < datas_len; ++i)
		{
			single_recharge_des each = (single_recharge_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
