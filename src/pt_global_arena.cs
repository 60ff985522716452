/*
 * Cross-server arena and guild ranking messages. Each is a Pt subclass with its own Id that
 * decodes fields in a fixed order and encodes them in that same order. Lists are framed as a
 * ushort count followed by records that decode themselves from the shared reader, so each record
 * must consume exactly its own bytes for later fields to line up. The info message places plain
 * fields between and after its two lists. The others either end with one list or carry a single
 * uint.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Player's arena status: five counters, the daily task list, season wins, the daily log list, then
/// season state, season time and the worship value.
/// </summary>
public class pt_global_arena_info_f040 : Pt
{
	public uint rank;				// 排名
	public uint honor;				// 总荣耀
	public uint challenge_num;		// 剩余挑战次数
	public uint buy_times;			// 已购买天剑挑战次数
	public uint daily_honor;		// 每日领取荣耀
	public List<global_arena_daily_task> daily_task = new List<global_arena_daily_task>();	// 每日任务
	public uint season_win_time;	// 本赛季已挑战胜利次数
	public List<global_arena_daily_log> daily_log = new List<global_arena_daily_log>();	// 日志
	public uint season_state;		// 1-表示有赛季 2-赛季期间 3-赛季结算 4-非赛季
	public uint season_endtime;		// 赛季开始/结束时间
	public uint worship_time;		// 是否膜拜

	public pt_global_arena_info_f040()
	{
		base.Id = 61504;
	}
	
	public override Pt createNew()
	{
		return new pt_global_arena_info_f040();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		rank = reader.Read_uint();
		honor = reader.Read_uint();
		challenge_num = reader.Read_uint();
		buy_times = reader.Read_uint();
		daily_honor = reader.Read_uint();
		// Each task record reads from the same reader, so the next field starts right after the
		// last task.
		ushort daily_task_num = reader.Read_ushort();
		daily_task = new List<global_arena_daily_task>();
		for (int i = 0; i < daily_task_num; i++)
		{
			global_arena_daily_task _daily_task = new global_arena_daily_task();
			_daily_task.fromBinary(reader);
			daily_task.Add(_daily_task);
		}
		// Read between the two lists, so this value depends on every daily task record consuming
		// its exact length.
		season_win_time = reader.Read_uint();
		ushort daily_log_num = reader.Read_ushort();
		daily_log = new List<global_arena_daily_log>();
		for (int i = 0; i < daily_log_num; i++)
		{
			global_arena_daily_log _daily_log = new global_arena_daily_log();
			_daily_log.fromBinary(reader);
			daily_log.Add(_daily_log);
		}
		// These three trailing fields follow the log list and are read last. toBinary appends them
		// in the same order.
		season_state = reader.Read_uint();
		season_endtime = reader.Read_uint();
		worship_time = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(rank);
		writer.write_int(honor);
		writer.write_int(challenge_num);
		writer.write_int(buy_times);
		writer.write_int(daily_honor);
		// Cast to ushort and reused as the loop bound. With 65536 tasks, 0 is written, no tasks
		// follow, and season_win_time comes straight after.
		ushort daily_task_num = (ushort)daily_task.Count;
		writer.write_short(daily_task_num);
		for (int i = 0; i < daily_task_num; i++)
		{
			global_arena_daily_task _daily_task = daily_task[i];
			_daily_task.toBinary(writer);
		}
		writer.write_int(season_win_time);
		ushort daily_log_num = (ushort)daily_log.Count;
		writer.write_short(daily_log_num);
		for (int i = 0; i < daily_log_num; i++)
		{
			global_arena_daily_log _daily_log = daily_log[i];
			_daily_log.toBinary(writer);
		}
		writer.write_int(season_state);
		writer.write_int(season_endtime);
		writer.write_int(worship_time);
		return writer.data;
	}
}

/// <summary>
/// Single uint payload. f043 has the same layout under a different Id, so the Id alone tells the
/// two apart.
/// </summary>
public class pt_global_arena_match_start_f044 : Pt
{
	public uint time;				// 匹配已经持续时间

	public pt_global_arena_match_start_f044()
	{
		base.Id = 61508;
	}
	
	public override Pt createNew()
	{
		return new pt_global_arena_match_start_f044();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		time = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(time);
		return writer.data;
	}
}

/// <summary>
/// Same one-uint layout as f044. Only the Id set here distinguishes the two messages.
/// </summary>
public class pt_global_arena_match_succ_f043 : Pt
{
	public uint time;				// 开始挑战倒计时

	public pt_global_arena_match_succ_f043()
	{
		base.Id = 61507;
	}
	
	public override Pt createNew()
	{
		return new pt_global_arena_match_succ_f043();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		time = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(time);
		return writer.data;
	}
}

/// <summary>
/// Carries either a rank list or a challenger list. is_rank says which, and the entries use the
/// same record type in both cases.
/// </summary>
public class pt_global_arena_ranklist_f041 : Pt
{
	public uint is_rank;			// 是否是排行榜数据
	public List<global_arena_ranklist_info> ranklist = new List<global_arena_ranklist_info>();	// 排行榜/挑战者列表

	public pt_global_arena_ranklist_f041()
	{
		base.Id = 61505;
	}
	
	public override Pt createNew()
	{
		return new pt_global_arena_ranklist_f041();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// is_rank is read before the list, and its value does not change how the entries are
		// decoded.
		is_rank = reader.Read_uint();
		ushort ranklist_num = reader.Read_ushort();
		ranklist = new List<global_arena_ranklist_info>();
		for (int i = 0; i < ranklist_num; i++)
		{
			global_arena_ranklist_info _ranklist = new global_arena_ranklist_info();
			_ranklist.fromBinary(reader);
			ranklist.Add(_ranklist);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(is_rank);
		ushort ranklist_num = (ushort)ranklist.Count;
		writer.write_short(ranklist_num);
		for (int i = 0; i < ranklist_num; i++)
		{
			global_arena_ranklist_info _ranklist = ranklist[i];
			_ranklist.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Result of joining or fighting: type and outcome codes, the new rank, rank and honor changes,
/// then the reward items.
/// </summary>
public class pt_global_arena_result_f045 : Pt
{
	public uint type;				// 类型 0-加入天剑 1-挑战
	public uint win_lose;			// 胜负 1-胜 0-负 2-没有挑战结果
	public uint rank;				// 排名
	public uint rank_change;		// 排名变化
	public uint honor_change;		// 荣耀变化
	public List<item_list> item_list = new List<item_list>();	// 奖励物品

	public pt_global_arena_result_f045()
	{
		base.Id = 61509;
	}
	
	public override Pt createNew()
	{
		return new pt_global_arena_result_f045();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// All five header values are uint and come before the item count. The encoder writes them
		// in this order.
		type = reader.Read_uint();
		win_lose = reader.Read_uint();
		rank = reader.Read_uint();
		rank_change = reader.Read_uint();
		honor_change = reader.Read_uint();
		ushort item_list_num = reader.Read_ushort();
		// Reward items are decoded by item_list records from the shared reader. A zero count
		// leaves an empty list.
		item_list = new List<item_list>();
		for (int i = 0; i < item_list_num; i++)
		{
			item_list _item_list = new item_list();
			_item_list.fromBinary(reader);
			item_list.Add(_item_list);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		writer.write_int(win_lose);
		writer.write_int(rank);
		writer.write_int(rank_change);
		writer.write_int(honor_change);
		ushort item_list_num = (ushort)item_list.Count;
		writer.write_short(item_list_num);
		for (int i = 0; i < item_list_num; i++)
		{
			item_list _item_list = item_list[i];
			_item_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Guild ranking: a type flag, the caller's count and rank, then the ranking records.
/// </summary>
public class pt_global_guild_ranklist_info_f054 : Pt
{
	public uint type;				// 1-帮主、0-长老
	public uint my_num;				// 标示个数
	public uint my_rank;			// 我的排名
	public List<global_guild_ranklist> ranklist = new List<global_guild_ranklist>();	// 排行榜

	public pt_global_guild_ranklist_info_f054()
	{
		base.Id = 61524;
	}
	
	public override Pt createNew()
	{
		return new pt_global_guild_ranklist_info_f054();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_uint();
		my_num = reader.Read_uint();
		my_rank = reader.Read_uint();
		// The list begins after three uint fields. Changing their number or order shifts where the
		// count is read.
		ushort ranklist_num = reader.Read_ushort();
		ranklist = new List<global_guild_ranklist>();
		for (int i = 0; i < ranklist_num; i++)
		{
			global_guild_ranklist _ranklist = new global_guild_ranklist();
			_ranklist.fromBinary(reader);
			ranklist.Add(_ranklist);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		writer.write_int(my_num);
		writer.write_int(my_rank);
		ushort ranklist_num = (ushort)ranklist.Count;
		writer.write_short(ranklist_num);
		for (int i = 0; i < ranklist_num; i++)
		{
			global_guild_ranklist _ranklist = ranklist[i];
			_ranklist.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Previous ranking: a worship value ahead of the list of global_arena_last_ranklist_info entries.
/// </summary>
public class pt_global_last_arena_ranklist_f042 : Pt
{
	public uint worship_time;		// 是否膜拜
	public List<global_arena_last_ranklist_info> ranklist = new List<global_arena_last_ranklist_info>();	// 排行榜

	public pt_global_last_arena_ranklist_f042()
	{
		base.Id = 61506;
	}
	
	public override Pt createNew()
	{
		return new pt_global_last_arena_ranklist_f042();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		worship_time = reader.Read_uint();
		ushort ranklist_num = reader.Read_ushort();
		ranklist = new List<global_arena_last_ranklist_info>();
		for (int i = 0; i < ranklist_num; i++)
		{
			global_arena_last_ranklist_info _ranklist = new global_arena_last_ranklist_info();
			_ranklist.fromBinary(reader);
			ranklist.Add(_ranklist);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(worship_time);
		// Same ushort framing as the other lists, so 65535 is the largest count that is written in
		// full.
		ushort ranklist_num = (ushort)ranklist.Count;
		writer.write_short(ranklist_num);
		for (int i = 0; i < ranklist_num; i++)
		{
			global_arena_last_ranklist_info _ranklist = ranklist[i];
			_ranklist.toBinary(writer);
		}
		return writer.data;
	}
}
