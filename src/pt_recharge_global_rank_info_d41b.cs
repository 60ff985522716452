/*
 * Describes a global recharge ranking as six uint fields, a description string, and then two
 * count-prefixed lists: reward descriptions followed by rank entries. fromBinary walks one
 * ByteReader through them in that exact order, and toBinary mirrors it. Any change to field order,
 * type or list position must therefore be made in both methods together. Each list element decodes
 * and encodes itself on the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_recharge_global_rank_info_d41b : Pt
{
	public uint type;
	public uint rank;
	public uint start_time;
	public uint end_time;
	public uint close_time;
	public uint recharge_num;
	public string desc;
	public List<global_rewards_info> global_rewards_info = new List<global_rewards_info>();
	public List<recharge_global_rank_list> recharge_global_rank_list = new List<recharge_global_rank_list>();
	public pt_recharge_global_rank_info_d41b()
	{
		Id = 54299;
	}
	public override Pt createNew()
	{
		return new pt_recharge_global_rank_info_d41b();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_uint();
		rank = reader.Read_uint();
		start_time = reader.Read_uint();
		end_time = reader.Read_uint();
		close_time = reader.Read_uint();
		recharge_num = reader.Read_uint();
		// desc sits between the fixed uints and the lists, so its encoded length decides where the
		// first list count begins.
		desc = reader.Read_str();
		var global_rewards_info_size = reader.Read_ushort();
		this.global_rewards_info = new List<global_rewards_info>();
		for(int index=0; index < global_rewards_info_size; index++)
		{
			global_rewards_info item = new global_rewards_info();
			item.fromBinary(reader);
			this.global_rewards_info.Add(item);
		}
		// This count is read only after every global_rewards_info element has consumed its bytes,
		// so the two counts are not adjacent on the wire.
		var recharge_global_rank_list_size = reader.Read_ushort();
		this.recharge_global_rank_list = new List<recharge_global_rank_list>();
		for(int index=0; index < recharge_global_rank_list_size; index++)
		{
			recharge_global_rank_list item = new recharge_global_rank_list();
			item.fromBinary(reader);
			this.recharge_global_rank_list.Add(item);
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
		writer.write_int(recharge_num);
		writer.write_str(desc);
		ushort global_rewards_info_size = (ushort)global_rewards_info.Count;
		writer.write_short(global_rewards_info_size);
		for(int index = 0; index < global_rewards_info_size; index++)
		{
			global_rewards_info item = global_rewards_info[index];
			item.toBinary(writer);
		}
		// Each list count is cast to ushort on its own, so a list longer than 65535 entries wraps
		// only its own count.
		ushort recharge_global_rank_list_size = (ushort)recharge_global_rank_list.Count;
		writer.write_short(recharge_global_rank_list_size);
		for(int index = 0; index < recharge_global_rank_list_size; index++)
		{
			recharge_global_rank_list item = recharge_global_rank_list[index];
			item.toBinary(writer);
		}
		return writer.data; 
	}
}
