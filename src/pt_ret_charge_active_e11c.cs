/*
 * Carries a ushort-counted list of charge_active rewards, decoded in fromBinary and rebuilt in
 * toBinary with the same layout of a count followed by the entries.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_charge_active_e11c : Pt {
	public List<charge_active> rewards = new List<charge_active>();
	public pt_ret_charge_active_e11c()
	{
		Id = 57628;
	}
	public override Pt createNew()
	{
		return new pt_ret_charge_active_e11c();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort rewards_count = reader.Read_ushort();
		// The list is replaced rather than cleared, so a reused instance holds only the entries
		// from the latest buffer; a count of zero leaves it empty.
		rewards = new List<charge_active>();
		for (int i = 0; i <rewards_count; ++i) {
			charge_active cha = new charge_active();
			cha.fromBinary(reader);
			rewards.Add(cha);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort rewards_count = (ushort)rewards.Count;
		writer.write_short(rewards_count);
		for (int i = 0; i < rewards_count; ++i) {
			charge_active cha = rewards[i];
			cha.toBinary(writer);
		}
		return writer.data;
	}
}
