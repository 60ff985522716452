/*
 * Battle log message: a status byte, then a counted list of battle records. Each record decodes
 * itself from the shared reader, picking up where the previous one stopped.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ggb_battle_log_e205 : Pt
{
	public byte status;				// 0未开战/战斗中 1胜利 2失败
	public List<ggb_battle_record> logs = new List<ggb_battle_record>();	// 战报列表

	public pt_ggb_battle_log_e205()
	{
		base.Id = 57861;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_battle_log_e205();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		status = reader.Read_byte();
		ushort logs_num = reader.Read_ushort();
		logs = new List<ggb_battle_record>();
		for (int i = 0; i < logs_num; i++)
		{
			ggb_battle_record _logs = new ggb_battle_record();
			_logs.fromBinary(reader);
			logs.Add(_logs);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(status);
		// The count is cast to ushort and also bounds the loop. With 65536 records, 0 is written
		// and no records follow.
		ushort logs_num = (ushort)logs.Count;
		writer.write_short(logs_num);
		for (int i = 0; i < logs_num; i++)
		{
			ggb_battle_record _logs = logs[i];
			_logs.toBinary(writer);
		}
		return writer.data;
	}
}
