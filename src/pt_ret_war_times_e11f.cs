/*
 * Carries a ushort-counted list of war_info_list entries, rebuilt on decode and written
 * count-first on encode, with each entry handling its own fields through the shared reader or
 * writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_war_times_e11f : Pt {
	public List<war_info_list> wars = new List<war_info_list>();
	public pt_ret_war_times_e11f()
	{
		Id = 57631;
	}
	public override Pt createNew()
	{
		return new pt_ret_war_times_e11f();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort wars_count = reader.Read_ushort();
		wars = new List<war_info_list>();
		for (int i = 0; i <wars_count; ++i) {
			war_info_list _war = new war_info_list();
			_war.fromBinary(reader);
			wars.Add(_war);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The loop runs to this cast value, so the prefix and the entries always agree.
		ushort wars_count = (ushort)wars.Count;
		writer.write_short(wars_count);
		for (int i = 0; i < wars_count; ++i) {
			war_info_list _war = wars[i];
			_war.toBinary(writer);
		}
		return writer.data;
	}
}
