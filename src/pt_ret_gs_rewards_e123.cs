/*
 * Carries a byte status followed by a ushort-counted list of equip_rewards_list entries. Status is
 * read first, then the count, then each entry in turn, so toBinary writes them in that same order.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_gs_rewards_e123 : Pt {
	public byte status;
	public List<equip_rewards_list> gs_rewards = new List<equip_rewards_list>();
	public pt_ret_gs_rewards_e123()
	{
		Id = 57635;
	}
	public override Pt createNew()
	{
		return new pt_ret_gs_rewards_e123();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		status = reader.Read_byte();
		ushort gs_rewards_count = reader.Read_ushort();
		// A fresh list is built on every decode; with a count of 0 the message yields the status
		// alone and an empty list.
		gs_rewards = new List<equip_rewards_list>();
		for (int i = 0; i <gs_rewards_count; ++i) {
			equip_rewards_list _equ = new equip_rewards_list();
			_equ.fromBinary(reader);
			gs_rewards.Add(_equ);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(status);
		ushort gs_rewards_count = (ushort)gs_rewards.Count;
		writer.write_short(gs_rewards_count);
		for (int i = 0; i < gs_rewards_count; ++i) {
			equip_rewards_list _equ = gs_rewards[i];
			_equ.toBinary(writer);
		}
		return writer.data;
	}
}
