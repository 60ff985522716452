/*
 * Decodes and encodes a count-prefixed list of trial_nums entries held in risks, with each entry
 * reading or writing its own fields through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_risks_info_e116 : Pt {
	public List<trial_nums> risks = new List<trial_nums>();
	public pt_ret_risks_info_e116()
	{
		Id = 57622;
	}
	public override Pt createNew()
	{
		return new pt_ret_risks_info_e116();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort risks_count = reader.Read_ushort();
		risks = new List<trial_nums>();
		for (int i = 0; i <risks_count; ++i) {
			trial_nums nums = new trial_nums();
			nums.fromBinary(reader);
			risks.Add(nums);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Taking the count once and looping to it ties the written prefix to the entries that
		// follow.
		ushort risks_count = (ushort)risks.Count;
		writer.write_short(risks_count);
		for (int i = 0; i < risks_count; ++i) {
			trial_nums nums = risks[i];
			nums.toBinary(writer);
		}
		return writer.data;
	}
}
