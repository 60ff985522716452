/*
 * Overall event state: four status bytes, then two counted lists, first-period details and then
 * second-period details. Each list is a ushort count and that many records. Each record decodes
 * itself from the shared reader, so the second count is read only after every first-period record
 * has consumed its bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ggb_info_e200 : Pt
{
	public byte status;				// 状态
	public byte total_server;			// 当前总敌对分服数
	public byte is_candidate;		// 是否胜出候选者
	public byte promotion_result;	// 0晋级未开战 1晋级胜利 2晋级失败
	public List<ggb_first_period_detail> first_period = new List<ggb_first_period_detail>();	// 第一阶段明细
	public List<ggb_second_period_detail> second_period = new List<ggb_second_period_detail>();	// 第二阶段明细

	public pt_ggb_info_e200()
	{
		base.Id = 57856;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_info_e200();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		status = reader.Read_byte();
		total_server = reader.Read_byte();
		is_candidate = reader.Read_byte();
		promotion_result = reader.Read_byte();
		ushort first_period_num = reader.Read_ushort();
		first_period = new List<ggb_first_period_detail>();
		for (int i = 0; i < first_period_num; i++)
		{
			ggb_first_period_detail _first_period = new ggb_first_period_detail();
			_first_period.fromBinary(reader);
			first_period.Add(_first_period);
		}
		// This count sits after all first-period records. If one of those records reads the wrong
		// number of bytes, the count comes from the wrong place.
		ushort second_period_num = reader.Read_ushort();
		second_period = new List<ggb_second_period_detail>();
		for (int i = 0; i < second_period_num; i++)
		{
			ggb_second_period_detail _second_period = new ggb_second_period_detail();
			_second_period.fromBinary(reader);
			second_period.Add(_second_period);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(status);
		writer.write_byte(total_server);
		writer.write_byte(is_candidate);
		writer.write_byte(promotion_result);
		// Counts are cast to ushort and also bound the loops, so each list must hold at most 65535
		// records to be written whole.
		ushort first_period_num = (ushort)first_period.Count;
		writer.write_short(first_period_num);
		for (int i = 0; i < first_period_num; i++)
		{
			ggb_first_period_detail _first_period = first_period[i];
			_first_period.toBinary(writer);
		}
		ushort second_period_num = (ushort)second_period.Count;
		writer.write_short(second_period_num);
		for (int i = 0; i < second_period_num; i++)
		{
			ggb_second_period_detail _second_period = second_period[i];
			_second_period.toBinary(writer);
		}
		return writer.data;
	}
}
