/*
 * Encodes a ranking payload of start and end times, a text field, a single my_rank value and two
 * length-prefixed lists: rank_reward of lv_rank_reward_des and ranking_list of gm_act_lv_rank_des.
 * There is no times field, so my_rank is followed directly by the first count. Both lists are
 * written and read strictly in this order, each count placed right before its entries.
 */
using System.Collections.Generic;

using st.net.NetBase;

public class pt_gm_act_lv_rank_f12c : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public uint my_rank;
	public List<lv_rank_reward_des> rank_reward = new List<lv_rank_reward_des>();
	public List<gm_act_lv_rank_des> ranking_list = new List<gm_act_lv_rank_des>();

	public pt_gm_act_lv_rank_f12c()
	{
		Id = 61740;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_lv_rank_f12c();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
		my_rank = (uint)reader.Read_uint();
		ushort rank_reward_len = reader.Read_ushort();
		rank_reward = new List<lv_rank_reward_des>();
		for (int i = 0; i < rank_reward_len; ++i)
		{
			lv_rank_reward_des v = new lv_rank_reward_des(); v.fromBinary(reader); rank_reward.Add(v);
		}
		ushort ranking_list_len = reader.Read_ushort();
		ranking_list = new List<gm_act_lv_rank_des>();
		for (int i = 0; i < ranking_list_len; ++i)
		{
			gm_act_lv_rank_des v = new gm_act_lv_rank_des(); v.fromBinary(reader); ranking_list.Add(v);
		}
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		writer.write_int(my_rank);
		ushort rank_reward_len = (ushort)rank_reward.Count;
		writer.write_short(rank_reward_len);
		for (int i = 0; i < rank_reward_len; ++i)
		{
			lv_rank_reward_des each = (lv_rank_reward_des)rank_reward[i];
			each.toBinary(writer);
		}
		// Each list has its own count. The loop bound is this narrowed value rather than Count, so
		// the written length and the number of entries written agree.
		ushort ranking_list_len = (ushort)ranking_list.Count;
		writer.write_short(ranking_list_len);
		for (int i = 0; i < ranking_list_len; ++i)
		{
			gm_act_lv_rank_des each = (gm_act_lv_rank_des)ranking_list[i];
			each.toBinary(writer);
		}
		return writer.data;
	}
}
