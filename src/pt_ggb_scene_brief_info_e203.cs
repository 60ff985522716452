/*
 * In-scene summary of both sides. Each block holds server and guild name strings, tactic, inspire
 * level, remaining members and total members. The second block repeats the first block's layout,
 * and toBinary writes the fields in the order fromBinary reads them.
 */
using st.net.NetBase;

public class pt_ggb_scene_brief_info_e203 : Pt
{
	public string server_name1;		// 服务器名
	public string guild_name1;		// 帮派名称
	public byte strategy1;			// 战术
	public byte inspire_lv1;		// 鼓舞等级
	public byte team1_left_num;		// 阵营剩余人数
	public byte team1_total_num;	// 阵营总人数
	public string server_name2;		// 服务器名
	public string guild_name2;		// 帮派名称
	public byte strategy2;			// 战术
	public byte inspire_lv2;		// 鼓舞等级
	public byte team2_left_num;		// 阵营剩余人数
	public byte team2_total_num;	// 阵营总人数

	public pt_ggb_scene_brief_info_e203()
	{
		base.Id = 57859;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_scene_brief_info_e203();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		server_name1 = reader.Read_str();
		guild_name1 = reader.Read_str();
		strategy1 = reader.Read_byte();
		inspire_lv1 = reader.Read_byte();
		// Member counts are single bytes, so each lies in 0 to 255.
		team1_left_num = reader.Read_byte();
		team1_total_num = reader.Read_byte();
		// Second side's block begins here with the same field sequence as the first.
		server_name2 = reader.Read_str();
		guild_name2 = reader.Read_str();
		strategy2 = reader.Read_byte();
		inspire_lv2 = reader.Read_byte();
		team2_left_num = reader.Read_byte();
		team2_total_num = reader.Read_byte();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(server_name1);
		writer.write_str(guild_name1);
		writer.write_byte(strategy1);
		writer.write_byte(inspire_lv1);
		writer.write_byte(team1_left_num);
		writer.write_byte(team1_total_num);
		writer.write_str(server_name2);
		writer.write_str(guild_name2);
		writer.write_byte(strategy2);
		writer.write_byte(inspire_lv2);
		writer.write_byte(team2_left_num);
		writer.write_byte(team2_total_num);
		return writer.data;
	}
}
