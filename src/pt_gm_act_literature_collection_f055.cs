/*
 * Serializes start, end and close times, a text field and a list of act_literature_collection_des
 * entries. Both methods handle the three times before desc, and the list follows as a 16-bit count
 * and then each entry in list order.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_literature_collection_f055 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint close_time;
	public string desc;
	public List<act_literature_collection_des> datas = new List<act_literature_collection_des>();

	public pt_gm_act_literature_collection_f055()
	{
		Id = 61525;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_literature_collection_f055();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		close_time = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		// Decoding replaces the list, so entries from an earlier call are not kept, and a count of
		// 0 yields an empty list.
		datas = new List<act_literature_collection_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			act_literature_collection_des v = new act_literature_collection_des(); v.fromBinary(reader); datas.Add(v);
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
			act_literature_collection_des each = (act_literature_collection_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
