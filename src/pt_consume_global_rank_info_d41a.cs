/*
 * Message 54298 holds six unsigned values (a type, a rank, three time fields and a consumption
 * amount), then a description string, then two count-prefixed lists of structured entries: reward
 * tiers first and ranking rows second. Each element type reads and writes itself through the
 * shared reader or writer, so the two lists follow one another with no separator. fromBinary and
 * toBinary walk the same sequence.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 全服消费排行榜信息 54298
public class pt_consume_global_rank_info_d41a : st.net.NetBase.Pt
{
	public uint type;
	public uint rank;
	public uint start_time;
	public uint end_time;
	public uint close_time;
	public uint consume_num;
	public string desc;
	/// <summary>
	/// These fields share their names with their element types. In member access such as
	/// global_rewards_info.Add the name refers to the field, while in new global_rewards_info() it
	/// refers to the type.
	/// </summary>
	public List<global_rewards_info> global_rewards_info = new List<global_rewards_info>();
	public List<consume_global_rank_list> consume_global_rank_list = new List<consume_global_rank_list>();
	public pt_consume_global_rank_info_d41a()
	{
		Id = 54298; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_consume_global_rank_info_d41a();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		type = reader.Read_uint();
		rank = reader.Read_uint();
		start_time = reader.Read_uint();
		end_time = reader.Read_uint();
		close_time = reader.Read_uint();
		consume_num = reader.Read_uint();
		// The string sits between the fixed fields and the first list count, so its encoded length
		// decides where that count is found.
		desc = reader.Read_str();
		ushort global_rewards_infoLen = reader.Read_ushort();
		global_rewards_info = new List<global_rewards_info>();
		for (int i = 0; i < global_rewards_infoLen; ++i)
		{
			global_rewards_info val = new global_rewards_info();
			val.fromBinary(reader);
			global_rewards_info.Add(val);
		}
		// The second list begins right after the last reward entry, so any change to the
		// global_rewards_info element layout shifts where this count is read.
		ushort consume_global_rank_listLen = reader.Read_ushort();
		consume_global_rank_list = new List<consume_global_rank_list>();
		for (int i = 0; i < consume_global_rank_listLen; ++i)
		{
			consume_global_rank_list val = new consume_global_rank_list();
			val.fromBinary(reader);
			consume_global_rank_list.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		writer.write_int(rank);
		writer.write_int(start_time);
		writer.write_int(end_time);
		writer.write_int(close_time);
		writer.write_int(consume_num);
		writer.write_str(desc);
		// The reward list is written before the ranking list, matching the read order.
		ushort global_rewards_infoLen = (ushort)global_rewards_info.Count;
		writer.write_short(global_rewards_infoLen);
		for (int i = 0; i < global_rewards_infoLen; ++i)
		{
			global_rewards_info val = global_rewards_info[i];
			val.toBinary(writer);
		}
		ushort consume_global_rank_listLen = (ushort)consume_global_rank_list.Count;
		writer.write_short(consume_global_rank_listLen);
		for (int i = 0; i < consume_global_rank_listLen; ++i)
		{
			consume_global_rank_list val = consume_global_rank_list[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
