/*
 * Defines message classes that hold public fields and convert themselves to and from a byte stream
 * through a ByteReader and a ByteWriter. Every class has a fromBinary that reads its fields in one
 * fixed order and a toBinary that writes them in that same order, so the two methods only stay
 * aligned while both sequences are edited together. A list is encoded as a UInt16 count followed
 * by that many elements, and each element runs its own fromBinary or toBinary on the same reader
 * or writer. This is how containers such as ggb_first_period_detail, act_recharge_point_des and
 * act_lottery_carousel_des pull in their nested entries. No state is shared between instances;
 * each call touches only its own object and the reader or writer passed in.
 */
namespace st.net.NetBase {
	using System;
	using System.Collections.Generic;
	/// <summary>
	/// Carries a result byte, a left_num byte and a list of ggb_battle_record entries. On the wire
	/// the two bytes come first, then the UInt16 record count, then each record in list order.
	/// </summary>
	public class ggb_first_period_detail {
		public byte result;
		public byte left_num;
		/// <summary>
		/// Starts as an empty list, so toBinary on a freshly constructed instance writes a zero
		/// count instead of reaching a null list; fromBinary replaces this list rather than filling
		/// it.
		/// </summary>
		public List<ggb_battle_record > records = new List<ggb_battle_record>();

		/// <summary>
		/// Leaves the byte fields at zero; only the list initializer gives the instance content
		/// before fromBinary runs.
		/// </summary>
		public ggb_first_period_detail() {
		}
		public void fromBinary(ByteReader reader) {
			result = reader.Read_byte();
			left_num = reader.Read_byte();
			// The count is read before any record, so a count of 0 yields an empty list and leaves
			// the reader at the first byte after the count.
			UInt16 length = reader.Read_ushort();
			// A fresh list is built rather than cleared, so decoding into a reused instance drops
			// the earlier records instead of appending to them, and any outside reference to the
			// old list keeps its old contents.
			records = new List<ggb_battle_record > ();
			for(int i=0; i<length; i++) {
				var elem = new ggb_battle_record ();
				// Each record reads its own fields from the same reader, so the position after
				// this call is where the next record starts; a record whose layout does not match
				// shifts every later read in the message.
				elem.fromBinary(reader);
				records.Add(elem);
			}
		}

		/// <summary>
		/// Writes in exactly the order fromBinary reads: result, left_num, the record count, then
		/// the records.
		/// </summary>
		public void toBinary(ByteWriter writer) {
			writer.write_byte(result);
			writer.write_byte(left_num);
			// The cast value is also the loop bound, so the count written and the number of
			// records written always agree. For three records the writer emits result, left_num,
			// the count 3, then records[0], records[1] and records[2].
			UInt16 length = (UInt16)records.Count;
			writer.write_short(length);
			for(int i=0; i<length;i++) {
				var elem = records[i];
				elem.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// Carries my_pos and a list of ggb_team_pos_info entries, encoded as one byte, then a UInt16
	/// count, then each entry in list order.
	/// </summary>
	public class ggb_second_period_detail {
		public byte my_pos;
		public List<ggb_team_pos_info > datas = new List<ggb_team_pos_info>();

		public ggb_second_period_detail() {
		}
		public void fromBinary(ByteReader reader) {
			my_pos = reader.Read_byte();
			UInt16 length = reader.Read_ushort();
			// Replaced on every decode, so a second fromBinary on the same instance never mixes
			// entries from two messages.
			datas = new List<ggb_team_pos_info > ();
			for(int i=0; i<length; i++) {
				var elem = new ggb_team_pos_info ();
				elem.fromBinary(reader);
				datas.Add(elem);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_byte(my_pos);
			// The same cast value bounds the loop, which keeps the written count equal to the
			// number of entries that follow it.
			UInt16 length = (UInt16)datas.Count;
			writer.write_short(length);
			for(int i=0; i<length;i++) {
				var elem = datas[i];
				elem.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// Holds three leading bytes, then two sides that are each encoded as a server name, a guild
	/// name and a uint score. Side 1 is fully read and written before side 2, so the suffix 1 and 2
	/// fields map to fixed positions in the stream.
	/// </summary>
	public class ggb_battle_record {
		public byte num;
		public byte result;
		public byte status;
		public string servername1;
		public string guild_name1;
		public uint score1;
		public string servername2;
		public string guild_name2;
		public uint score2;

		public ggb_battle_record() {
		}
		public void fromBinary(ByteReader reader) {
			num = reader.Read_byte();
			result = reader.Read_byte();
			status = reader.Read_byte();
			// String reads sit between fixed-width reads, so each string must be consumed entirely
			// for score1 to line up.
			servername1 = reader.Read_str();
			guild_name1 = reader.Read_str();
			score1 = reader.Read_uint();
			servername2 = reader.Read_str();
			guild_name2 = reader.Read_str();
			score2 = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_byte(num);
			writer.write_byte(result);
			writer.write_byte(status);
			writer.write_str(servername1);
			writer.write_str(guild_name1);
			// Each uint field goes through write_int at the same position where fromBinary calls
			// Read_uint, which keeps the two methods mirrored field by field.
			writer.write_int(score1);
			writer.write_str(servername2);
			writer.write_str(guild_name2);
			writer.write_int(score2);
		}
	}


	/// <summary>
	/// Two bytes, two uint stake totals, one more byte, then two strings. promotion_result is a
	/// byte placed after the uint totals, so the field widths alternate and the order must be kept
	/// exactly as written.
	/// </summary>
	public class ggb_team_pos_info {
		public byte pos;
		public byte group_id;
		public uint stake1_total;
		public uint stake2_total;
		public byte promotion_result;
		public string servername;
		public string guild_name;

		public ggb_team_pos_info() {
		}
		public void fromBinary(ByteReader reader) {
			pos = reader.Read_byte();
			group_id = reader.Read_byte();
			stake1_total = reader.Read_uint();
			stake2_total = reader.Read_uint();
			promotion_result = reader.Read_byte();
			servername = reader.Read_str();
			guild_name = reader.Read_str();
		}

		/// <summary>
		/// Mirrors fromBinary: pos and group_id as bytes, the stake totals through write_int,
		/// promotion_result as a byte, then servername before guild_name.
		/// </summary>
		public void toBinary(ByteWriter writer) {
			writer.write_byte(pos);
			writer.write_byte(group_id);
			writer.write_int(stake1_total);
			writer.write_int(stake2_total);
			writer.write_byte(promotion_result);
			writer.write_str(servername);
			writer.write_str(guild_name);
		}
	}


	/// <summary>
	/// Holds a single uint, so an encoded instance consists of that one value and nothing else.
	/// </summary>
	public class guard_entourage_list {
		public uint etype;

		public guard_entourage_list() {
		}
		public void fromBinary(ByteReader reader) {
			etype = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(etype);
		}
	}


	/// <summary>
	/// uid is read with Read_ulong and written with write_long; the name string sits between uid
	/// and the two uint fields rank and fighting.
	/// </summary>
	public class guild_ranklist {
		public ulong uid;
		public string name;
		public uint rank;
		public uint fighting;

		public guild_ranklist() {
		}
		public void fromBinary(ByteReader reader) {
			uid = reader.Read_ulong();
			name = reader.Read_str();
			rank = reader.Read_uint();
			fighting = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_int(rank);
			writer.write_int(fighting);
		}
	}


	/// <summary>
	/// id is a single byte while lv is a uint, so the two fields have different widths on the wire
	/// even though both are small numbers.
	/// </summary>
	public class talent_skill_des {
		public byte id;
		public uint lv;

		public talent_skill_des() {
		}
		public void fromBinary(ByteReader reader) {
			id = reader.Read_byte();
			lv = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_byte(id);
			writer.write_int(lv);
		}
	}


	/// <summary>
	/// Encoded as a uint, two strings and a uint. recharge_global_rank_list makes the same reader
	/// and writer calls in the same order, so the two classes differ only in the name of their last
	/// field.
	/// </summary>
	public class consume_global_rank_list {
		public uint rank_no;
		public string server_name;
		public string rank_name;
		public uint rank_consume;

		public consume_global_rank_list() {
		}
		public void fromBinary(ByteReader reader) {
			rank_no = reader.Read_uint();
			server_name = reader.Read_str();
			rank_name = reader.Read_str();
			rank_consume = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(rank_no);
			writer.write_str(server_name);
			writer.write_str(rank_name);
			writer.write_int(rank_consume);
		}
	}


	/// <summary>
	/// Same byte layout as consume_global_rank_list; rank_recharge takes the slot that rank_consume
	/// takes there.
	/// </summary>
	public class recharge_global_rank_list {
		public uint rank_no;
		public string server_name;
		public string rank_name;
		public uint rank_recharge;

		public recharge_global_rank_list() {
		}
		public void fromBinary(ByteReader reader) {
			rank_no = reader.Read_uint();
			server_name = reader.Read_str();
			rank_name = reader.Read_str();
			rank_recharge = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(rank_no);
			writer.write_str(server_name);
			writer.write_str(rank_name);
			writer.write_int(rank_recharge);
		}
	}


	/// <summary>
	/// desc comes first, then a UInt16 count, then that many item_list entries, each of which
	/// decodes itself from the same reader.
	/// </summary>
	public class global_rewards_info {
		public string desc;
		public List<item_list > treasure_rewards_info = new List<item_list>();

		public global_rewards_info() {
		}
		public void fromBinary(ByteReader reader) {
			desc = reader.Read_str();
			UInt16 length = reader.Read_ushort();
			// A new list replaces the initializer's list on each decode, so its contents reflect
			// only the current message.
			treasure_rewards_info = new List<item_list > ();
			for(int i=0; i<length; i++) {
				var elem = new item_list ();
				elem.fromBinary(reader);
				treasure_rewards_info.Add(elem);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_str(desc);
			// The count is taken once and reused as the loop bound, so the prefix always matches
			// the number of entries that follow.
			UInt16 length = (UInt16)treasure_rewards_info.Count;
			writer.write_short(length);
			for(int i=0; i<length;i++) {
				var elem = treasure_rewards_info[i];
				elem.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// Three uints in a fixed order: itemid, num, need_jifen.
	/// </summary>
	public class jifen_shop {
		public uint itemid;
		public uint num;
		public uint need_jifen;

		public jifen_shop() {
		}
		public void fromBinary(ByteReader reader) {
			itemid = reader.Read_uint();
			num = reader.Read_uint();
			need_jifen = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(itemid);
			writer.write_int(num);
			writer.write_int(need_jifen);
		}
	}


	/// <summary>
	/// Five uints in a fixed order. is_active is a uint rather than a byte, so it fills a full uint
	/// slot in the stream.
	/// </summary>
	public class entourage_list_new {
		public uint etype;
		public uint is_active;
		public uint star;
		public uint lev;
		public uint exp;

		public entourage_list_new() {
		}
		public void fromBinary(ByteReader reader) {
			etype = reader.Read_uint();
			is_active = reader.Read_uint();
			star = reader.Read_uint();
			lev = reader.Read_uint();
			exp = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(etype);
			writer.write_int(is_active);
			writer.write_int(star);
			writer.write_int(lev);
			writer.write_int(exp);
		}
	}


	/// <summary>
	/// Three uints: type, curnum, addnum, written back in the same order.
	/// </summary>
	public class title_chpprof {
		public uint type;
		public uint curnum;
		public uint addnum;

		public title_chpprof() {
		}
		public void fromBinary(ByteReader reader) {
			type = reader.Read_uint();
			curnum = reader.Read_uint();
			addnum = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(type);
			writer.write_int(curnum);
			writer.write_int(addnum);
		}
	}


	/// <summary>
	/// Two uints followed by two strings, with be_name before name; swapping the string order in
	/// only one of the two methods would exchange the names on decode.
	/// </summary>
	public class guild_operation_list {
		public uint time;
		public uint type;
		public string be_name;
		public string name;

		public guild_operation_list() {
		}
		public void fromBinary(ByteReader reader) {
			time = reader.Read_uint();
			type = reader.Read_uint();
			be_name = reader.Read_str();
			name = reader.Read_str();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(time);
			writer.write_int(type);
			writer.write_str(be_name);
			writer.write_str(name);
		}
	}


	/// <summary>
	/// Two uints, id then state.
	/// </summary>
	public class global_arena_daily_task {
		public uint id;
		public uint state;

		public global_arena_daily_task() {
		}
		public void fromBinary(ByteReader reader) {
			id = reader.Read_uint();
			state = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(id);
			writer.write_int(state);
		}
	}


	/// <summary>
	/// A leading name string followed by four uints: result, rank, honor_change, time.
	/// </summary>
	public class global_arena_daily_log {
		public string name;
		public uint result;
		public uint rank;
		public uint honor_change;
		public uint time;

		public global_arena_daily_log() {
		}
		public void fromBinary(ByteReader reader) {
			name = reader.Read_str();
			result = reader.Read_uint();
			rank = reader.Read_uint();
			honor_change = reader.Read_uint();
			time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_str(name);
			writer.write_int(result);
			writer.write_int(rank);
			writer.write_int(honor_change);
			writer.write_int(time);
		}
	}


	/// <summary>
	/// Has a string at each end with seven uints between them; server_name comes last, after
	/// win_time.
	/// </summary>
	public class global_arena_ranklist_info {
		public string name;
		public uint rank_num;
		public uint vip_lev;
		public uint head_id;
		public uint lev;
		public uint rank;
		public uint honor;
		public uint win_time;
		public string server_name;

		public global_arena_ranklist_info() {
		}
		public void fromBinary(ByteReader reader) {
			name = reader.Read_str();
			rank_num = reader.Read_uint();
			vip_lev = reader.Read_uint();
			head_id = reader.Read_uint();
			lev = reader.Read_uint();
			rank = reader.Read_uint();
			honor = reader.Read_uint();
			win_time = reader.Read_uint();
			server_name = reader.Read_str();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_str(name);
			writer.write_int(rank_num);
			writer.write_int(vip_lev);
			writer.write_int(head_id);
			writer.write_int(lev);
			writer.write_int(rank);
			writer.write_int(honor);
			writer.write_int(win_time);
			writer.write_str(server_name);
		}
	}


	/// <summary>
	/// Compared with global_arena_ranklist_info it adds a leading ulong uid and three uints
	/// (can_worship, be_worship_time, server_id) before server_name, so the two classes do not
	/// share a byte layout.
	/// </summary>
	public class global_arena_last_ranklist_info {
		public ulong uid;
		public string name;
		public uint rank_num;
		public uint vip_lev;
		public uint head_id;
		public uint lev;
		public uint rank;
		public uint honor;
		public uint win_time;
		public uint can_worship;
		public uint be_worship_time;
		public uint server_id;
		public string server_name;

		public global_arena_last_ranklist_info() {
		}
		public void fromBinary(ByteReader reader) {
			uid = reader.Read_ulong();
			name = reader.Read_str();
			rank_num = reader.Read_uint();
			vip_lev = reader.Read_uint();
			head_id = reader.Read_uint();
			lev = reader.Read_uint();
			rank = reader.Read_uint();
			honor = reader.Read_uint();
			win_time = reader.Read_uint();
			can_worship = reader.Read_uint();
			be_worship_time = reader.Read_uint();
			server_id = reader.Read_uint();
			server_name = reader.Read_str();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_int(rank_num);
			writer.write_int(vip_lev);
			writer.write_int(head_id);
			writer.write_int(lev);
			writer.write_int(rank);
			writer.write_int(honor);
			writer.write_int(win_time);
			writer.write_int(can_worship);
			writer.write_int(be_worship_time);
			writer.write_int(server_id);
			writer.write_str(server_name);
		}
	}


	/// <summary>
	/// Three uints, then three counted lists in the order rank_list, own_list, total_list. Each
	/// list's UInt16 count sits directly before its own elements rather than all counts coming
	/// first.
	/// </summary>
	public class act_recharge_point_des {
		public uint need;
		public uint own_point;
		public uint all_point;
		public List<act_recharge_ranklist_des > rank_list = new List<act_recharge_ranklist_des>();
		public List<act_recharge_own_des > own_list = new List<act_recharge_own_des>();
		public List<act_recharge_total_des > total_list = new List<act_recharge_total_des>();

		public act_recharge_point_des() {
		}
		public void fromBinary(ByteReader reader) {
			need = reader.Read_uint();
			own_point = reader.Read_uint();
			all_point = reader.Read_uint();
			// rank_list elements are fully consumed before the own_list count is read; each
			// element's fromBinary must read exactly what its toBinary wrote, or the later counts
			// are taken from the wrong bytes.
			UInt16 length = reader.Read_ushort();
			rank_list = new List<act_recharge_ranklist_des > ();
			for(int i=0; i<length; i++) {
				var elem = new act_recharge_ranklist_des ();
				elem.fromBinary(reader);
				rank_list.Add(elem);
			}
			// Distinct local names per list keep the three loops separate inside one method.
			UInt16 length_own_list = reader.Read_ushort();
			own_list = new List<act_recharge_own_des > ();
			for(int i=0; i<length_own_list; i++) {
				var elem_own_list = new act_recharge_own_des ();
				elem_own_list.fromBinary(reader);
				own_list.Add(elem_own_list);
			}
			// The last list in the message; after this loop the reader sits just past the whole
			// structure.
			UInt16 length_total_list = reader.Read_ushort();
			total_list = new List<act_recharge_total_des > ();
			for(int i=0; i<length_total_list; i++) {
				var elem_total_list = new act_recharge_total_des ();
				elem_total_list.fromBinary(reader);
				total_list.Add(elem_total_list);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(need);
			writer.write_int(own_point);
			writer.write_int(all_point);
			// Writes the lists in the same order fromBinary reads them, each preceded by its own
			// cast count that also bounds its loop.
			UInt16 length = (UInt16)rank_list.Count;
			writer.write_short(length);
			for(int i=0; i<length;i++) {
				var elem = rank_list[i];
				elem.toBinary(writer);
			}
			UInt16 length_own_list = (UInt16)own_list.Count;
			writer.write_short(length_own_list);
			for(int i=0; i<length_own_list;i++) {
				var elem_own_list = own_list[i];
				elem_own_list.toBinary(writer);
			}
			UInt16 length_total_list = (UInt16)total_list.Count;
			writer.write_short(length_total_list);
			for(int i=0; i<length_total_list;i++) {
				var elem_total_list = total_list[i];
				elem_total_list.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// uid, three uints and a name, then a counted list of item_list rewards, then point. point
	/// comes after the list even though it is a plain uint.
	/// </summary>
	public class act_recharge_ranklist_des {
		public ulong uid;
		public uint rank;
		public uint prof;
		public uint sex;
		public string name;
		public List<item_list > rank_reward = new List<item_list>();
		public uint point;

		public act_recharge_ranklist_des() {
		}
		public void fromBinary(ByteReader reader) {
			uid = reader.Read_ulong();
			rank = reader.Read_uint();
			prof = reader.Read_uint();
			sex = reader.Read_uint();
			name = reader.Read_str();
			UInt16 length_rank_reward = reader.Read_ushort();
			rank_reward = new List<item_list > ();
			for(int i=0; i<length_rank_reward; i++) {
				var elem_rank_reward = new item_list ();
				elem_rank_reward.fromBinary(reader);
				rank_reward.Add(elem_rank_reward);
			}
			// Read only after the reward loop ends. Its position depends on every rank_reward
			// element having consumed exactly its own bytes.
			point = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_long(uid);
			writer.write_int(rank);
			writer.write_int(prof);
			writer.write_int(sex);
			writer.write_str(name);
			UInt16 length_rank_reward = (UInt16)rank_reward.Count;
			writer.write_short(length_rank_reward);
			for(int i=0; i<length_rank_reward;i++) {
				var elem_rank_reward = rank_reward[i];
				elem_rank_reward.toBinary(writer);
			}
			// Written after the reward list to match the read position in fromBinary.
			writer.write_int(point);
		}
	}


	/// <summary>
	/// Three uints and a description string, a counted item_list reward list, then a trailing uint
	/// can_own read after the list.
	/// </summary>
	public class act_recharge_own_des {
		public uint own_id;
		public uint own_point;
		public uint own_need;
		public string own_desc;
		public List<item_list > own_reward = new List<item_list>();
		public uint can_own;

		public act_recharge_own_des() {
		}
		public void fromBinary(ByteReader reader) {
			own_id = reader.Read_uint();
			own_point = reader.Read_uint();
			own_need = reader.Read_uint();
			own_desc = reader.Read_str();
			UInt16 length_own_reward = reader.Read_ushort();
			own_reward = new List<item_list > ();
			for(int i=0; i<length_own_reward; i++) {
				var elem_own_reward = new item_list ();
				elem_own_reward.fromBinary(reader);
				own_reward.Add(elem_own_reward);
			}
			// Placed after the variable-length reward list, so it cannot be read without first
			// decoding every reward entry.
			can_own = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(own_id);
			writer.write_int(own_point);
			writer.write_int(own_need);
			writer.write_str(own_desc);
			UInt16 length_own_reward = (UInt16)own_reward.Count;
			writer.write_short(length_own_reward);
			for(int i=0; i<length_own_reward;i++) {
				var elem_own_reward = own_reward[i];
				elem_own_reward.toBinary(writer);
			}
			writer.write_int(can_own);
		}
	}


	/// <summary>
	/// Same shape as act_recharge_own_des, with all_ fields in place of own_ fields: three uints, a
	/// string, a counted item_list list, then the trailing uint can_all.
	/// </summary>
	public class act_recharge_total_des {
		public uint all_id;
		public uint all_point;
		public uint all_need;
		public string all_desc;
		public List<item_list > all_reward = new List<item_list>();
		public uint can_all;

		public act_recharge_total_des() {
		}
		public void fromBinary(ByteReader reader) {
			all_id = reader.Read_uint();
			all_point = reader.Read_uint();
			all_need = reader.Read_uint();
			all_desc = reader.Read_str();
			UInt16 length_reward = reader.Read_ushort();
			all_reward = new List<item_list > ();
			for(int i=0; i<length_reward; i++) {
				var elem_reward = new item_list ();
				elem_reward.fromBinary(reader);
				all_reward.Add(elem_reward);
			}
			// Read after the reward loop, matching where toBinary writes it.
			can_all = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(all_id);
			writer.write_int(all_point);
			writer.write_int(all_need);
			writer.write_str(all_desc);
			UInt16 length_reward = (UInt16)all_reward.Count;
			writer.write_short(length_reward);
			for(int i=0; i<length_reward;i++) {
				var elem_reward = all_reward[i];
				elem_reward.toBinary(writer);
			}
			writer.write_int(can_all);
		}
	}


	/// <summary>
	/// A ulong uid, a name, a uint server_id, server_name and three uints, with the counted
	/// lost_list last. Because the list ends the record, an empty lost_list still writes its zero
	/// count.
	/// </summary>
	public class maze_record {
		public ulong uid;
		public string name;
		public uint server_id;
		public string server_name;
		public uint type;
		public uint time;
		public uint result;
		public List<item_list > lost_list = new List<item_list>();

		public maze_record() {
		}
		public void fromBinary(ByteReader reader) {
			uid = reader.Read_ulong();
			name = reader.Read_str();
			server_id = reader.Read_uint();
			server_name = reader.Read_str();
			type = reader.Read_uint();
			time = reader.Read_uint();
			result = reader.Read_uint();
			// The count comes after result; a zero count leaves lost_list empty and ends this
			// record's reads.
			UInt16 length_lost_list = reader.Read_ushort();
			lost_list = new List<item_list > ();
			for(int i=0; i<length_lost_list; i++) {
				var elem_lost_list = new item_list ();
				elem_lost_list.fromBinary(reader);
				lost_list.Add(elem_lost_list);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_int(server_id);
			writer.write_str(server_name);
			writer.write_int(type);
			writer.write_int(time);
			writer.write_int(result);
			UInt16 length_lost_list = (UInt16)lost_list.Count;
			writer.write_short(length_lost_list);
			for(int i=0; i<length_lost_list;i++) {
				var elem_lost_list = lost_list[i];
				elem_lost_list.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// A uint type, three strings (name, guild_name, server_name) and a trailing uint time.
	/// </summary>
	public class sailing_record {
		public uint type;
		public string name;
		public string guild_name;
		public string server_name;
		public uint time;

		public sailing_record() {
		}
		public void fromBinary(ByteReader reader) {
			type = reader.Read_uint();
			name = reader.Read_str();
			guild_name = reader.Read_str();
			server_name = reader.Read_str();
			time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(type);
			writer.write_str(name);
			writer.write_str(guild_name);
			writer.write_str(server_name);
			writer.write_int(time);
		}
	}


	/// <summary>
	/// Two uints come before the ulong uid, then name, guild_name, server_id, server_name and two
	/// trailing uints.
	/// </summary>
	public class plunder_list {
		public uint has_sign;
		public uint type;
		public ulong uid;
		public string name;
		public string guild_name;
		public uint server_id;
		public string server_name;
		public uint fighting;
		public uint scene_lev;

		public plunder_list() {
		}
		public void fromBinary(ByteReader reader) {
			has_sign = reader.Read_uint();
			type = reader.Read_uint();
			uid = reader.Read_ulong();
			name = reader.Read_str();
			guild_name = reader.Read_str();
			server_id = reader.Read_uint();
			server_name = reader.Read_str();
			fighting = reader.Read_uint();
			scene_lev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(has_sign);
			writer.write_int(type);
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_str(guild_name);
			writer.write_int(server_id);
			writer.write_str(server_name);
			writer.write_int(fighting);
			writer.write_int(scene_lev);
		}
	}


	/// <summary>
	/// A uint type before the ulong uid, then the name and two uints, barrier then fighting.
	/// </summary>
	public class guard_list {
		public uint type;
		public ulong uid;
		public string name;
		public uint barrier;
		public uint fighting;

		public guard_list() {
		}
		public void fromBinary(ByteReader reader) {
			type = reader.Read_uint();
			uid = reader.Read_ulong();
			name = reader.Read_str();
			barrier = reader.Read_uint();
			fighting = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(type);
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_int(barrier);
			writer.write_int(fighting);
		}
	}


	/// <summary>
	/// Starts with a one-byte result, then the grabber string and two uints.
	/// </summary>
	public class mining_defend_des {
		public byte result;
		public string grabber;
		public uint time;
		public uint failed_lost;

		public mining_defend_des() {
		}
		public void fromBinary(ByteReader reader) {
			result = reader.Read_byte();
			grabber = reader.Read_str();
			time = reader.Read_uint();
			failed_lost = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_byte(result);
			writer.write_str(grabber);
			writer.write_int(time);
			writer.write_int(failed_lost);
		}
	}


	/// <summary>
	/// in_protect is a single byte placed between the uint lv and the uint head_id, so it is the
	/// one narrow field inside the run of uints.
	/// </summary>
	public class mining_list_des {
		public ulong uid;
		public string name;
		public uint lv;
		public byte in_protect;
		public uint head_id;
		public uint gain;

		public mining_list_des() {
		}
		public void fromBinary(ByteReader reader) {
			uid = reader.Read_ulong();
			name = reader.Read_str();
			lv = reader.Read_uint();
			in_protect = reader.Read_byte();
			head_id = reader.Read_uint();
			gain = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_int(lv);
			writer.write_byte(in_protect);
			writer.write_int(head_id);
			writer.write_int(gain);
		}
	}


	/// <summary>
	/// Alternates uint and string for guild and server (guild_id, guild_name, server_id,
	/// server_name), then two uints, num and rank.
	/// </summary>
	public class global_guild_ranklist {
		public uint guild_id;
		public string guild_name;
		public uint server_id;
		public string server_name;
		public uint num;
		public uint rank;

		public global_guild_ranklist() {
		}
		public void fromBinary(ByteReader reader) {
			guild_id = reader.Read_uint();
			guild_name = reader.Read_str();
			server_id = reader.Read_uint();
			server_name = reader.Read_str();
			num = reader.Read_uint();
			rank = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(guild_id);
			writer.write_str(guild_name);
			writer.write_int(server_id);
			writer.write_str(server_name);
			writer.write_int(num);
			writer.write_int(rank);
		}
	}


	/// <summary>
	/// Three uints, then two counted item_list lists back to back, need_item before reward_item,
	/// each with its own UInt16 count.
	/// </summary>
	public class act_literature_collection_des {
		public uint task_id;
		public uint max_times;
		public uint times;
		public List<item_list > need_item = new List<item_list>();
		public List<item_list > reward_item = new List<item_list>();

		public act_literature_collection_des() {
		}
		public void fromBinary(ByteReader reader) {
			task_id = reader.Read_uint();
			max_times = reader.Read_uint();
			times = reader.Read_uint();
			UInt16 length_need_item = reader.Read_ushort();
			need_item = new List<item_list > ();
			for(int i=0; i<length_need_item; i++) {
				var elem_need_item = new item_list ();
				elem_need_item.fromBinary(reader);
				need_item.Add(elem_need_item);
			}
			// The reward_item count follows the last need_item element directly; if need_item has
			// 0 entries, it follows the need_item count.
			UInt16 length_reward_item = reader.Read_ushort();
			reward_item = new List<item_list > ();
			for(int i=0; i<length_reward_item; i++) {
				var elem_reward_item = new item_list ();
				elem_reward_item.fromBinary(reader);
				reward_item.Add(elem_reward_item);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(task_id);
			writer.write_int(max_times);
			writer.write_int(times);
			UInt16 length_need_item = (UInt16)need_item.Count;
			writer.write_short(length_need_item);
			for(int i=0; i<length_need_item;i++) {
				var elem_need_item = need_item[i];
				elem_need_item.toBinary(writer);
			}
			UInt16 length_reward_item = (UInt16)reward_item.Count;
			writer.write_short(length_reward_item);
			for(int i=0; i<length_reward_item;i++) {
				var elem_reward_item = reward_item[i];
				elem_reward_item.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// The wire order differs from the field declaration order. reward_item comes first, then the
	/// five uints, then point_ranklist and point_reward_list.
	/// </summary>
	public class act_lottery_carousel_des {
		public uint one_time;
		public uint ten_time;
		public uint point;
		public uint price_pool;
		public uint max_price_pool;
		public List<carousel_item_list > reward_item = new List<carousel_item_list>();
		public List<point_ranklist_des > point_ranklist = new List<point_ranklist_des>();
		public List<point_reward_list_des > point_reward_list = new List<point_reward_list_des>();

		public act_lottery_carousel_des() {
		}
		public void fromBinary(ByteReader reader) {
			// reward_item is decoded before one_time although it is declared after the uints.
			// toBinary writes it first as well, so the declaration order does not define the
			// format.
			UInt16 length_reward_item = reader.Read_ushort();
			reward_item = new List<carousel_item_list > ();
			for(int i=0; i<length_reward_item; i++) {
				var elem_reward_item = new carousel_item_list ();
				elem_reward_item.fromBinary(reader);
				reward_item.Add(elem_reward_item);
			}
			one_time = reader.Read_uint();
			ten_time = reader.Read_uint();
			point = reader.Read_uint();
			price_pool = reader.Read_uint();
			max_price_pool = reader.Read_uint();
			// The two remaining lists follow the five uints, each with its own count directly
			// before its elements.
			UInt16 length_point_ranklist = reader.Read_ushort();
			point_ranklist = new List<point_ranklist_des > ();
			for(int i=0; i<length_point_ranklist; i++) {
				var elem_point_ranklist = new point_ranklist_des ();
				elem_point_ranklist.fromBinary(reader);
				point_ranklist.Add(elem_point_ranklist);
			}
			UInt16 length_point_reward_list = reader.Read_ushort();
			point_reward_list = new List<point_reward_list_des > ();
			for(int i=0; i<length_point_reward_list; i++) {
				var elem_point_reward_list = new point_reward_list_des ();
				elem_point_reward_list.fromBinary(reader);
				point_reward_list.Add(elem_point_reward_list);
			}
		}

		public void toBinary(ByteWriter writer) {
			// Mirrors fromBinary by writing the reward_item list before any of the uints.
			UInt16 length_reward_item = (UInt16)reward_item.Count;
			writer.write_short(length_reward_item);
			for(int i=0; i<length_reward_item;i++) {
				var elem_reward_item = reward_item[i];
				elem_reward_item.toBinary(writer);
			}
			writer.write_int(one_time);
			writer.write_int(ten_time);
			writer.write_int(point);
			writer.write_int(price_pool);
			writer.write_int(max_price_pool);
			UInt16 length_point_ranklist = (UInt16)point_ranklist.Count;
			writer.write_short(length_point_ranklist);
			for(int i=0; i<length_point_ranklist;i++) {
				var elem_point_ranklist = point_ranklist[i];
				elem_point_ranklist.toBinary(writer);
			}
			UInt16 length_point_reward_list = (UInt16)point_reward_list.Count;
			writer.write_short(length_point_reward_list);
			for(int i=0; i<length_point_reward_list;i++) {
				var elem_point_reward_list = point_reward_list[i];
				elem_point_reward_list.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// A ulong uid, a name, a uint rank, server_name and a uint point, then a counted item_list
	/// reward list that ends the entry.
	/// </summary>
	public class point_ranklist_des {
		public ulong uid;
		public string name;
		public uint rank;
		public string server_name;
		public uint point;
		public List<item_list > reward = new List<item_list>();

		public point_ranklist_des() {
		}
		public void fromBinary(ByteReader reader) {
			uid = reader.Read_ulong();
			name = reader.Read_str();
			rank = reader.Read_uint();
			server_name = reader.Read_str();
			point = reader.Read_uint();
			// A count of 0 leaves reward empty and ends this entry, so the next point_ranklist_des
			// starts right after the count.
			UInt16 length_reward = reader.Read_ushort();
			reward = new List<item_list > ();
			for(int i=0; i<length_reward; i++) {
				var elem_reward = new item_list ();
				elem_reward.fromBinary(reader);
				reward.Add(elem_reward);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_int(rank);
			writer.write_str(server_name);
			writer.write_int(point);
			UInt16 length_reward = (UInt16)reward.Count;
			writer.write_short(length_reward);
			for(int i=0; i<length_reward;i++) {
				var elem_reward = reward[i];
				elem_reward.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// A uint id, a string des and a uint status, then a counted item_list reward list.
	/// </summary>
	public class point_reward_list_des {
		public uint id;
		public string des;
		public uint status;
		public List<item_list > reward = new List<item_list>();

		public point_reward_list_des() {
		}
		public void fromBinary(ByteReader reader) {
			id = reader.Read_uint();
			des = reader.Read_str();
			status = reader.Read_uint();
			UInt16 length_reward = reader.Read_ushort();
			reward = new List<item_list > ();
			for(int i=0; i<length_reward; i++) {
				var elem_reward = new item_list ();
				elem_reward.fromBinary(reader);
				reward.Add(elem_reward);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(id);
			writer.write_str(des);
			writer.write_int(status);
			UInt16 length_reward = (UInt16)reward.Count;
			writer.write_short(length_reward);
			for(int i=0; i<length_reward;i++) {
				var elem_reward = reward[i];
				elem_reward.toBinary(writer);
			}
		}
	}


	/// <summary>
	/// Three uints: id, type, num. This is the element type of
	/// act_lottery_carousel_des.reward_item.
	/// </summary>
	public class carousel_item_list {
		public uint id;
		public uint type;
		public uint num;

		public carousel_item_list() {
		}
		public void fromBinary(ByteReader reader) {
			id = reader.Read_uint();
			type = reader.Read_uint();
			num = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(id);
			writer.write_int(type);
			writer.write_int(num);
		}
	}


	/// <summary>
	/// A name string followed by two uints, lucky then rank.
	/// </summary>
	public class maze_ranklist {
		public string name;
		public uint lucky;
		public uint rank;

		public maze_ranklist() {
		}
		public void fromBinary(ByteReader reader) {
			name = reader.Read_str();
			lucky = reader.Read_uint();
			rank = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_str(name);
			writer.write_int(lucky);
			writer.write_int(rank);
		}
	}


	/// <summary>
	/// Four uints in a fixed order: boss_id, boss_hp, usr_num, revive_time.
	/// </summary>
	public class melleboss_list {
		public uint boss_id;
		public uint boss_hp;
		public uint usr_num;
		public uint revive_time;

		public melleboss_list() {
		}
		public void fromBinary(ByteReader reader) {
			boss_id = reader.Read_uint();
			boss_hp = reader.Read_uint();
			usr_num = reader.Read_uint();
			revive_time = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(boss_id);
			writer.write_int(boss_hp);
			writer.write_int(usr_num);
			writer.write_int(revive_time);
		}
	}


	/// <summary>
	/// Two uints, id then lev.
	/// </summary>
	public class head_list {
		public uint id;
		public uint lev;

		public head_list() {
		}
		public void fromBinary(ByteReader reader) {
			id = reader.Read_uint();
			lev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(id);
			writer.write_int(lev);
		}
	}


	/// <summary>
	/// Two uints (the field names are spelled as declared), then a counted list of
	/// return_investment_reward_list entries, each decoded by its own fromBinary on the same
	/// reader.
	/// </summary>
	public class return_investment_des {
		public uint my_dioamnd;
		public uint need_diomand;
		public List<return_investment_reward_list > reward_list = new List<return_investment_reward_list>();

		public return_investment_des() {
		}
		public void fromBinary(ByteReader reader) {
			my_dioamnd = reader.Read_uint();
			need_diomand = reader.Read_uint();
			UInt16 length_reward_list = reader.Read_ushort();
			// Replaced on each decode, so the list holds only the entries from the current
			// message.
			reward_list = new List<return_investment_reward_list > ();
			for(int i=0; i<length_reward_list; i++) {
				var elem_reward_list = new return_investment_reward_list ();
				elem_reward_list.fromBinary(reader);
				reward_list.Add(elem_reward_list);
			}
		}

		public void toBinary(ByteWriter writer) {
			writer.write_int(my_dioamnd);
			writer.write_int(need_diomand);
			// The cast count is written first and reused as the loop bound, keeping the prefix
			// equal to the number of entries written.
			UInt16 length_reward_list = (UInt16)reward_list.Count;
			writer.write_short(length_reward_list);
			for(int i=0; i<length_reward_list;i++) {
				var elem_reward_list = reward_list[i];
				elem_reward_list.toBinary(writer);
			}
		}
	}

}
