/*
 * Viewer's side summary: five single-byte values for attack mode, own tactic and inspire level,
 * and the opponent's tactic and inspire level. The opponent's server and guild names follow as
 * strings.
 */
using st.net.NetBase;

public class pt_ggb_my_team_info_e201 : Pt
{
	public byte is_fight;			// 是否可攻防 (1=可攻，2=挑战)
	public byte strategy;			// 战术
	public byte inspire_lv;			// 鼓舞等级
	public byte opponent_strategy;	// 对手战术
	public byte opponent_inspire_lv;	// 对手鼓舞等级
	public string opponent_server_name;	// 对手服务器名
	public string opponent_guild_name;	// 对手帮派名称

	public pt_ggb_my_team_info_e201()
	{
		base.Id = 57857;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_my_team_info_e201();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		is_fight = reader.Read_byte();
		strategy = reader.Read_byte();
		inspire_lv = reader.Read_byte();
		opponent_strategy = reader.Read_byte();
		opponent_inspire_lv = reader.Read_byte();
		// The strings come after all byte fields. fromBinary and toBinary share this order, so
		// moving one field means moving it in both.
		opponent_server_name = reader.Read_str();
		opponent_guild_name = reader.Read_str();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(is_fight);
		writer.write_byte(strategy);
		writer.write_byte(inspire_lv);
		writer.write_byte(opponent_strategy);
		writer.write_byte(opponent_inspire_lv);
		writer.write_str(opponent_server_name);
		writer.write_str(opponent_guild_name);
		return writer.data;
	}
}
