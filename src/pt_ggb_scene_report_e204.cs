/*
 * Battle report message: a report-type byte and a counted list of text lines. Each line is a
 * string read straight from the reader rather than a nested record.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ggb_scene_report_e204 : Pt
{
	public byte report_type;		// 0实时战报 1连胜散播 2战斗结束
	public List<string> datas = new List<string>();	// 战报内容

	public pt_ggb_scene_report_e204()
	{
		base.Id = 57860;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_scene_report_e204();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		report_type = reader.Read_byte();
		ushort datas_num = reader.Read_ushort();
		datas = new List<string>();
		for (int i = 0; i < datas_num; i++)
		{
			string _datas = reader.Read_str();
			datas.Add(_datas);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(report_type);
		// The ushort cast also bounds the loop. With 65536 lines, 0 is written and no lines
		// follow.
		ushort datas_num = (ushort)datas.Count;
		writer.write_short(datas_num);
		for (int i = 0; i < datas_num; i++)
		{
			string _datas = datas[i];
			writer.write_str(_datas);
		}
		return writer.data;
	}
}
