/*
 * Carries a timed ranking payload: start and end times, a text field, my_rank and my_times, then
 * two separately counted lists, rank_reward first and ranking_list second. Each list is prefixed
 * by its own 16-bit length, and its entries serialize themselves against the shared reader or
 * writer. The second count therefore sits where the first list's entries end.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_limit_summon_f022 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	/// <summary>
	/// my_rank and my_times sit between desc and the first list count in both directions.
	/// </summary>
	public uint my_rank;
	public uint my_times;
	public List<limit_summon_rank_reward_des> rank_reward = new List<limit_summon_rank_reward_des>();
	public List<limit_summon_ranking_des> ranking_list = new List<limit_summon_ranking_des>();

	public pt_gm_act_limit_summon_f022()
	{
		Id = 61474;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_limit_summon_f022();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		my_rank = (uint)reader.Read_uint();
		my_times = (uint)reader.Read_uint();
		ushort rank_reward_len = reader.Read_ushort();
		rank_reward = new List<limit_summon_rank_reward_des>();
		for (int i = 0; i < rank_reward_len; ++i)
		{
			limit_summon_rank_reward_des v = new limit_summon_rank_reward_des(); v.fromBinary(reader); rank_reward.Add(v);
		}
		// This count is read only after every rank_reward entry has consumed its bytes. With 2
		// rewards, the reader is already past both of them before this read.
		ushort ranking_list_len = reader.Read_ushort();
		ranking_list = new List<limit_summon_ranking_des>();
		for (int i = 0; i < ranking_list_len; ++i)
		{
			limit_summon_ranking_des v = new limit_summon_ranking_des(); v.fromBinary(reader); ranking_list.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		writer.write_int(my_rank);
		writer.write_int(my_times);
		ushort rank_reward_len = (ushort)rank_reward.Count;
		writer.write_short(rank_reward_len);
		for (int i = 0; i < rank_reward_len; ++i)
		{
			limit_summon_rank_reward_des each = (limit_summon_rank_reward_des)rank_reward[i];
			each.toBinary(writer);
		}
		ushort ranking_list_len = (ushort)ranking_list.Count;
		writer.write_short(ranking_list_len);
		for (int i = 0; i < ranking_list_len; ++i)
		{
			limit_summon_ranking_des each = (limit_summon_ranking_des)ranking_list[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
