/*
 * Battle result message: a status byte, then two strings and a one-byte kill count for the winning
 * side, then the same for the losing side.
 */
using st.net.NetBase;

public class pt_ggb_battle_result_e207 : Pt
{
	public byte status;				// 0未开战 1胜利 2战败
	public string win_server_name;	// 胜利方服名
	public string win_guild_name;	// 胜利方帮派名
	public byte win_kill_num;		// 胜利方杀敌数
	public string lose_server_name;	// 战败方服名
	public string lose_guild_name;	// 战败方帮派名
	public byte lose_kill_num;		// 战败方杀敌数

	public pt_ggb_battle_result_e207()
	{
		base.Id = 57863;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_battle_result_e207();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		status = reader.Read_byte();
		// toBinary mirrors this field order exactly. Reordering either side misaligns every later
		// field.
		win_server_name = reader.Read_str();
		win_guild_name = reader.Read_str();
		// Kill counts are single bytes, so each lies in 0 to 255.
		win_kill_num = reader.Read_byte();
		lose_server_name = reader.Read_str();
		lose_guild_name = reader.Read_str();
		lose_kill_num = reader.Read_byte();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(status);
		writer.write_str(win_server_name);
		writer.write_str(win_guild_name);
		writer.write_byte(win_kill_num);
		writer.write_str(lose_server_name);
		writer.write_str(lose_guild_name);
		writer.write_byte(lose_kill_num);
		return writer.data;
	}
}
