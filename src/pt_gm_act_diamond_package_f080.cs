/*
 * Holds a timed payload of start, end and close times, a text field and a list of
 * act_diamond_package_des entries, converted to and from bytes. toBinary writes the list length as
 * a 16-bit count ahead of the entries, and fromBinary reads it back the same way, so the two
 * methods must stay in lockstep.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_diamond_package_f080 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint close_time;
	public string desc;
	public List<act_diamond_package_des> datas = new List<act_diamond_package_des>();

	public pt_gm_act_diamond_package_f080()
	{
		Id = 61568;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_diamond_package_f080();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		close_time = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		ushort datas_len = reader.Read_ushort();
		datas = new List<act_diamond_package_des>();
		for (int i = 0; i < datas_len; ++i)
		{
			act_diamond_package_des v = new act_diamond_package_des(); v.fromBinary(reader); datas.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(close_time);
		writer.write_str(desc);
		// The cast keeps only the low 16 bits, so 65536 entries would be written as a count of 0,
		// and the loop would then write no entries.
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for (int i = 0; i < datas_len; ++i)
		{
			act_diamond_package_des each = (act_diamond_package_des)datas[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
