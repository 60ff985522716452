/*
 * Group-stage view of one pairing. Three header bytes describe the viewer's side, attack mode and
 * result. Two blocks of identical shape follow, one per side, each holding server and guild ids
 * and names, power, tactic, inspire level, two stake bytes and two stake headcounts. Both methods
 * walk the fields in one shared order, so the blocks stay aligned.
 */
using st.net.NetBase;

public class pt_ggb_group_info_e202 : Pt
{
	public byte my_team_pos;		// 自己阵营的位置（0=左方，1=右方）
	public byte is_fight;			// 是否可攻防 (1=可攻，2=挑战)
	public byte result;				// 0进备战/挑战中 1胜利 2失败
	/// <summary>
	/// The side 1 block starts here. Side 2 repeats the same fields in the same order from
	/// server_id2 onward.
	/// </summary>
	public int server_id1;			// 服务器ID
	public ulong guild_id1;			// 帮派ID
	public string server_name1;		// 服务器名
	public string guild_name1;		// 帮派名称
	public uint fighting1;			// 战力
	public byte strategy1;			// 战术
	public byte inspire_lv1;		// 鼓舞等级
	public byte stake11;			// 投注1
	public byte stake12;			// 投注2
	public ushort stake1_type1_total;	// 投注总人数（攻城方）
	public ushort stake1_type2_total;	// 投注总人数（守城方）
	public int server_id2;			// 服务器ID
	public ulong guild_id2;			// 帮派ID
	public string server_name2;		// 服务器名
	public string guild_name2;		// 帮派名称
	public uint fighting2;			// 战力
	public byte strategy2;			// 战术
	public byte inspire_lv2;		// 鼓舞等级
	public byte stake21;			// 投注1
	public byte stake22;			// 投注2
	public ushort stake2_type1_total;	// 投注总人数（攻城方）
	public ushort stake2_type2_total;	// 投注总人数（守城方）

	public pt_ggb_group_info_e202()
	{
		base.Id = 57858;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_group_info_e202();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		my_team_pos = reader.Read_byte();
		is_fight = reader.Read_byte();
		result = reader.Read_byte();
		server_id1 = reader.Read_int();
		// The guild id is 64-bit: read as ulong and written with write_long.
		guild_id1 = reader.Read_ulong();
		server_name1 = reader.Read_str();
		guild_name1 = reader.Read_str();
		fighting1 = reader.Read_uint();
		strategy1 = reader.Read_byte();
		inspire_lv1 = reader.Read_byte();
		stake11 = reader.Read_byte();
		stake12 = reader.Read_byte();
		// Headcounts are ushort, so each holds 0 to 65535.
		stake1_type1_total = reader.Read_ushort();
		stake1_type2_total = reader.Read_ushort();
		// Second block. Its order must match the first block's, or the two sides swap values or
		// misread.
		server_id2 = reader.Read_int();
		guild_id2 = reader.Read_ulong();
		server_name2 = reader.Read_str();
		guild_name2 = reader.Read_str();
		fighting2 = reader.Read_uint();
		strategy2 = reader.Read_byte();
		inspire_lv2 = reader.Read_byte();
		stake21 = reader.Read_byte();
		stake22 = reader.Read_byte();
		stake2_type1_total = reader.Read_ushort();
		stake2_type2_total = reader.Read_ushort();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(my_team_pos);
		writer.write_byte(is_fight);
		writer.write_byte(result);
		writer.write_int(server_id1);
		// The encoder follows the decoder field for field. Adding a field means adding it at the
		// same position in both methods.
		writer.write_long(guild_id1);
		writer.write_str(server_name1);
		writer.write_str(guild_name1);
		writer.write_int(fighting1);
		writer.write_byte(strategy1);
		writer.write_byte(inspire_lv1);
		writer.write_byte(stake11);
		writer.write_byte(stake12);
		writer.write_short(stake1_type1_total);
		writer.write_short(stake1_type2_total);
		writer.write_int(server_id2);
		writer.write_long(guild_id2);
		writer.write_str(server_name2);
		writer.write_str(guild_name2);
		writer.write_int(fighting2);
		writer.write_byte(strategy2);
		writer.write_byte(inspire_lv2);
		writer.write_byte(stake21);
		writer.write_byte(stake22);
		writer.write_short(stake2_type1_total);
		writer.write_short(stake2_type2_total);
		return writer.data;
	}
}
