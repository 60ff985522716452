/*
 * Carries a ushort-counted list of team_info entries in a field that shares the element type's
 * name. Inside the methods, new team_info() names the type, while Count, Add and indexing act on
 * the list field. Decoding rebuilds the list from the buffer, and encoding writes the count first.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_scene_teams_e110 : Pt {
	public List<team_info> team_info = new List<team_info>();
	public pt_ret_scene_teams_e110()
	{
		Id = 57616;
	}
	public override Pt createNew()
	{
		return new pt_ret_scene_teams_e110();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort team_info_count = reader.Read_ushort();
		team_info = new List<team_info>();
		for (int i = 0; i <team_info_count; ++i) {
			team_info at = new team_info();
			at.fromBinary(reader);
			team_info.Add(at);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort team_info_count = (ushort)team_info.Count;
		writer.write_short(team_info_count);
		for (int i = 0; i < team_info_count; ++i) {
			team_info at = team_info[i];
			at.toBinary(writer);
		}
		return writer.data;
	}
}
