/*
 * Defines message classes that each convert one kind of packet between a byte array and public
 * fields. The constructor sets a fixed Id, and createNew hands out a blank instance of the same
 * class. fromBinary wraps the incoming bytes in a ByteReader and reads each field in a fixed
 * order. toBinary writes the same fields in the same order into a fresh ByteWriter and returns its
 * data. A list travels as a ushort count followed by its elements, and each nested element decodes
 * or encodes itself against the same reader or writer, so its bytes sit inline between the
 * surrounding fields. Each Id, written in hex, equals the hex suffix of its class name, as 53522
 * is 0xD112 for pt_guild_member_info_d112.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries a single list of guild_member_list records and nothing else, so its encoding is the
/// count followed by each record's own encoding.
/// </summary>
public class pt_guild_member_info_d112 : Pt
{
	 /// <summary>
	 /// Starts as an empty list, so toBinary on a fresh instance writes a zero count rather than
	 /// throwing on a null field.
	 /// </summary>
	 public 
List<guild_member_list>
 guild_member_list = new 
List<guild_member_list>();
	public pt_guild_member_info_d112()
	{
		// 53522 is 0xD112, the suffix in the class name.
		Id = 53522;
	}

	/// <summary>
	/// Returns a new blank instance and leaves this one untouched, so a caller holding any instance
	/// can get a separate object to fill without naming the concrete class.
	/// </summary>
	public override Pt createNew()
	{
		return new pt_guild_member_info_d112();
	}

	/// <summary>
	/// Reads the count first and then exactly that many records. Any bytes after the last record
	/// are left unread by this method.
	/// </summary>
	public override void fromBinary(byte[] binary)
	{
		// A new reader on every call means decoding always starts at the first byte of binary, not
		// where an earlier call stopped.
		reader = new ByteReader(binary);
		ushort guild_member_list_arr_len = reader.Read_ushort();
		// Replacing the list discards whatever the instance held before, so reusing one object for
		// a second packet does not mix records from both.
		guild_member_list = new 
		List<guild_member_list>
		();
		for (int guild_member_list_i = 0; guild_member_list_i < guild_member_list_arr_len; guild_member_list_i++)
		{
			// In this type position, guild_member_list resolves to the element class. In the Add
			// call below, the same name is an expression and refers to the list field.
			guild_member_list 

			t_guild_member_list = new guild_member_list();
			// The element reads from the shared reader and advances its position, so the next
			// element starts right where this one ended.
			t_guild_member_list.fromBinary(reader);
			guild_member_list.Add(t_guild_member_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The cast keeps only the low 16 bits of Count: 65536 records give 0 and 70000 give 4464.
		// The loop below uses this cast value, so the number of records written always matches the
		// count written.
		ushort guild_member_list_arr_len = (ushort)guild_member_list.Count;
		// The count must come before the records, because fromBinary reads it first to learn how
		// many records to decode.
		writer.write_short(guild_member_list_arr_len);
		for (int guild_member_list_i = 0; guild_member_list_i < guild_member_list_arr_len; guild_member_list_i++)
		{
			guild_member_list 

			t_guild_member_list = guild_member_list[guild_member_list_i];
			// A null entry in the list throws here, because toBinary is called on the element
			// itself.
			t_guild_member_list.toBinary(writer);
		}
		// The writer is created anew in this method, so each call encodes from an empty buffer
		// instead of appending to earlier output.
		return writer.data;
	}
}

/// <summary>
/// Encodes one unsigned operation_type value and nothing else.
/// </summary>
public class pt_guild_operation_f03e : Pt
{
	 public uint operation_type;
	public pt_guild_operation_f03e()
	{
		Id = 61502;
	}

	public override Pt createNew()
	{
		return new pt_guild_operation_f03e();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Pairs with write_int in toBinary, which is passed this uint field directly. Both methods
		// handle the field in the same single slot.
		this.operation_type = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.operation_type);
		return writer.data;
	}
}

/// <summary>
/// Like pt_guild_operation_f03e, this carries one uint, here post_id, under its own Id.
/// </summary>
public class pt_guild_post_d171 : Pt
{
	 public uint post_id;
	public pt_guild_post_d171()
	{
		Id = 53617;
	}

	public override Pt createNew()
	{
		return new pt_guild_post_d171();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.post_id = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.post_id);
		return writer.data;
	}
}

/// <summary>
/// Carries a type value followed by a list of guild_operation_list records. The scalar comes first,
/// then the count, then the records.
/// </summary>
public class pt_guild_succeed_d115 : Pt
{
	 public uint type;
	 public 
List<guild_operation_list>
 guild_operation_list = new 
List<guild_operation_list>();
	public pt_guild_succeed_d115()
	{
		Id = 53525;
	}

	public override Pt createNew()
	{
		return new pt_guild_succeed_d115();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// type must be read before the count because toBinary writes it first. Swapping these two
		// reads would make the reader treat part of type as the list length.
		this.type = reader.Read_uint();
		ushort guild_operation_list_arr_len = reader.Read_ushort();
		guild_operation_list = new 
		List<guild_operation_list>
		();
		for (int guild_operation_list_i = 0; guild_operation_list_i < guild_operation_list_arr_len; guild_operation_list_i++)
		{
			// Resolves to the element class, as in the other list loops. The field of the same
			// name receives the object on the Add line.
			guild_operation_list 

			t_guild_operation_list = new guild_operation_list();
			t_guild_operation_list.fromBinary(reader);
			guild_operation_list.Add(t_guild_operation_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Written ahead of the list to mirror the read order in fromBinary.
		writer.write_int(this.type);
		ushort guild_operation_list_arr_len = (ushort)guild_operation_list.Count;
		writer.write_short(guild_operation_list_arr_len);
		for (int guild_operation_list_i = 0; guild_operation_list_i < guild_operation_list_arr_len; guild_operation_list_i++)
		{
			guild_operation_list 

			t_guild_operation_list = guild_operation_list[guild_operation_list_i];
			t_guild_operation_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Four unsigned values with no list. The encoding is just those four values in declaration order.
/// </summary>
public class pt_guild_task_d166 : Pt
{
	 public uint guild_task_reset_num;
	 public uint guild_task_star;
	 public uint guild_task_loop;
	 public uint guild_task_rewards_state;
	public pt_guild_task_d166()
	{
		Id = 53606;
	}

	public override Pt createNew()
	{
		return new pt_guild_task_d166();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// These four reads must follow the same order as the four writes in toBinary, because
		// nothing in the bytes labels which value is which.
		this.guild_task_reset_num = reader.Read_uint();
		this.guild_task_star = reader.Read_uint();
		this.guild_task_loop = reader.Read_uint();
		this.guild_task_rewards_state = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.guild_task_reset_num);
		writer.write_int(this.guild_task_star);
		writer.write_int(this.guild_task_loop);
		writer.write_int(this.guild_task_rewards_state);
		return writer.data;
	}
}

/// <summary>
/// Mixes widths: a uint, a ulong, another uint, and then a list of guild_team_copy_list records.
/// </summary>
public class pt_guild_team_copy_info_d191 : Pt
{
	 public uint call_upon_id;
	 public ulong call_upon_uid;
	 public uint join_scene_id;
	 public 
List<guild_team_copy_list>
 guild_team_copy_list = new 
List<guild_team_copy_list>();
	public pt_guild_team_copy_info_d191()
	{
		Id = 53649;
	}

	public override Pt createNew()
	{
		return new pt_guild_team_copy_info_d191();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.call_upon_id = reader.Read_uint();
		// Read_ulong pairs with write_long below. Reading this slot with a narrower call would
		// shift every field after it.
		this.call_upon_uid = reader.Read_ulong();
		this.join_scene_id = reader.Read_uint();
		// The list count follows the three scalars, so the records begin only after call_upon_id,
		// call_upon_uid and join_scene_id have been consumed.
		ushort guild_team_copy_list_arr_len = reader.Read_ushort();
		guild_team_copy_list = new 
		List<guild_team_copy_list>
		();
		for (int guild_team_copy_list_i = 0; guild_team_copy_list_i < guild_team_copy_list_arr_len; guild_team_copy_list_i++)
		{
			guild_team_copy_list 

			t_guild_team_copy_list = new guild_team_copy_list();
			t_guild_team_copy_list.fromBinary(reader);
			guild_team_copy_list.Add(t_guild_team_copy_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.call_upon_id);
		// The 64-bit write sits between the two uint writes, in the same position as the read in
		// fromBinary.
		writer.write_long(this.call_upon_uid);
		writer.write_int(this.join_scene_id);
		ushort guild_team_copy_list_arr_len = (ushort)guild_team_copy_list.Count;
		writer.write_short(guild_team_copy_list_arr_len);
		for (int guild_team_copy_list_i = 0; guild_team_copy_list_i < guild_team_copy_list_arr_len; guild_team_copy_list_i++)
		{
			guild_team_copy_list 

			t_guild_team_copy_list = guild_team_copy_list[guild_team_copy_list_i];
			t_guild_team_copy_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Holds only a list of get_success_list records. An empty list encodes as a lone zero count, and
/// decoding that count yields an empty list again.
/// </summary>
public class pt_guild_team_copy_succeed_d195 : Pt
{
	 public 
List<get_success_list>
 get_success_list = new 
List<get_success_list>();
	public pt_guild_team_copy_succeed_d195()
	{
		Id = 53653;
	}

	public override Pt createNew()
	{
		return new pt_guild_team_copy_succeed_d195();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort get_success_list_arr_len = reader.Read_ushort();
		get_success_list = new 
		List<get_success_list>
		();
		for (int get_success_list_i = 0; get_success_list_i < get_success_list_arr_len; get_success_list_i++)
		{
			get_success_list 

			t_get_success_list = new get_success_list();
			// Each record reads its own fields from the shared reader before the loop moves on to
			// the next one.
			t_get_success_list.fromBinary(reader);
			get_success_list.Add(t_get_success_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort get_success_list_arr_len = (ushort)get_success_list.Count;
		writer.write_short(get_success_list_arr_len);
		for (int get_success_list_i = 0; get_success_list_i < get_success_list_arr_len; get_success_list_i++)
		{
			get_success_list 

			t_get_success_list = get_success_list[get_success_list_i];
			t_get_success_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Holds only a list of guild_team_list records, using the same count-then-records layout as
/// pt_guild_member_info_d112.
/// </summary>
public class pt_guild_team_info_d192 : Pt
{
	 public 
List<guild_team_list>
 guild_team_list = new 
List<guild_team_list>();
	public pt_guild_team_info_d192()
	{
		Id = 53650;
	}

	public override Pt createNew()
	{
		return new pt_guild_team_info_d192();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort guild_team_list_arr_len = reader.Read_ushort();
		guild_team_list = new 
		List<guild_team_list>
		();
		for (int guild_team_list_i = 0; guild_team_list_i < guild_team_list_arr_len; guild_team_list_i++)
		{
			guild_team_list 

			t_guild_team_list = new guild_team_list();
			t_guild_team_list.fromBinary(reader);
			guild_team_list.Add(t_guild_team_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort guild_team_list_arr_len = (ushort)guild_team_list.Count;
		writer.write_short(guild_team_list_arr_len);
		for (int guild_team_list_i = 0; guild_team_list_i < guild_team_list_arr_len; guild_team_list_i++)
		{
			guild_team_list 

			t_guild_team_list = guild_team_list[guild_team_list_i];
			t_guild_team_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Holds a list of head_list records under the Id 61536, which is 0xF060.
/// </summary>
public class pt_head_lev_info_f060 : Pt
{
	 public 
List<head_list>
 head_list = new 
List<head_list>();
	public pt_head_lev_info_f060()
	{
		Id = 61536;
	}

	public override Pt createNew()
	{
		return new pt_head_lev_info_f060();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort head_list_arr_len = reader.Read_ushort();
		head_list = new 
		List<head_list>
		();
		for (int head_list_i = 0; head_list_i < head_list_arr_len; head_list_i++)
		{
			head_list 

			t_head_list = new head_list();
			t_head_list.fromBinary(reader);
			head_list.Add(t_head_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort head_list_arr_len = (ushort)head_list.Count;
		writer.write_short(head_list_arr_len);
		for (int head_list_i = 0; head_list_i < head_list_arr_len; head_list_i++)
		{
			head_list 

			t_head_list = head_list[head_list_i];
			t_head_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Uses the same head_list element type as pt_head_lev_info_f060 but stores it in a field named
/// suit_list. The two messages therefore have the same byte layout and differ only in Id.
/// </summary>
public class pt_head_suit_info_f061 : Pt
{
	 public 
List<head_list>
 suit_list = new 
List<head_list>();
	public pt_head_suit_info_f061()
	{
		Id = 61537;
	}

	public override Pt createNew()
	{
		return new pt_head_suit_info_f061();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort suit_list_arr_len = reader.Read_ushort();
		suit_list = new 
		List<head_list>
		();
		for (int suit_list_i = 0; suit_list_i < suit_list_arr_len; suit_list_i++)
		{
			// Here head_list only names the element type, and suit_list is the field. The type and
			// the field do not share a name as they do in most other classes here.
			head_list 

			t_head_list = new head_list();
			t_head_list.fromBinary(reader);
			suit_list.Add(t_head_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort suit_list_arr_len = (ushort)suit_list.Count;
		writer.write_short(suit_list_arr_len);
		for (int suit_list_i = 0; suit_list_i < suit_list_arr_len; suit_list_i++)
		{
			head_list 

			t_head_list = suit_list[suit_list_i];
			t_head_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Two unsigned values, difficulty then wave, with no list.
/// </summary>
public class pt_hero_challenge_info_d415 : Pt
{
	 public uint hero_challenge_difficulty;
	 public uint hero_challenge_wave;
	public pt_hero_challenge_info_d415()
	{
		Id = 54293;
	}

	public override Pt createNew()
	{
		return new pt_hero_challenge_info_d415();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Difficulty is read before wave, matching the write order in toBinary.
		this.hero_challenge_difficulty = reader.Read_uint();
		this.hero_challenge_wave = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.hero_challenge_difficulty);
		writer.write_int(this.hero_challenge_wave);
		return writer.data;
	}
}

/// <summary>
/// Holds a list of id_list records in the field hides. The element type and the field name differ.
/// </summary>
public class pt_hide_boss_data_d246 : Pt
{
	 public 
List<id_list>
 hides = new 
List<id_list>();
	public pt_hide_boss_data_d246()
	{
		Id = 53830;
	}

	public override Pt createNew()
	{
		return new pt_hide_boss_data_d246();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort hides_arr_len = reader.Read_ushort();
		hides = new 
		List<id_list>
		();
		for (int hides_i = 0; hides_i < hides_arr_len; hides_i++)
		{
			id_list 

			t_id_list = new id_list();
			t_id_list.fromBinary(reader);
			hides.Add(t_id_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort hides_arr_len = (ushort)hides.Count;
		writer.write_short(hides_arr_len);
		for (int hides_i = 0; hides_i < hides_arr_len; hides_i++)
		{
			id_list 

			t_id_list = hides[hides_i];
			t_id_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Both fields are signed int and use Read_int and write_int, unlike the unsigned fields in most
/// neighbouring classes.
/// </summary>
public class pt_hide_boss_response_d247 : Pt
{
	 public int sort;
	 public int boss_id;
	public pt_hide_boss_response_d247()
	{
		Id = 53831;
	}

	public override Pt createNew()
	{
		return new pt_hide_boss_response_d247();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// sort is read before boss_id. Reversing either method alone would swap the two values on
		// the other side.
		this.sort = reader.Read_int();
		this.boss_id = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.sort);
		writer.write_int(this.boss_id);
		return writer.data;
	}
}

/// <summary>
/// Five uint values, then a list of item_list records held in items.
/// </summary>
public class pt_home_building_factory_info_d274 : Pt
{
	 public uint id;
	 public uint status;
	 public uint rest_upgrade_time;
	 public uint rest_produce_time;
	 public uint rest_produce_cd;
	 public 
List<item_list>
 items = new 
List<item_list>();
	public pt_home_building_factory_info_d274()
	{
		Id = 53876;
	}

	public override Pt createNew()
	{
		return new pt_home_building_factory_info_d274();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.id = reader.Read_uint();
		this.status = reader.Read_uint();
		this.rest_upgrade_time = reader.Read_uint();
		this.rest_produce_time = reader.Read_uint();
		this.rest_produce_cd = reader.Read_uint();
		// The item count comes after all five scalar fields, matching the position where toBinary
		// writes it.
		ushort items_arr_len = reader.Read_ushort();
		items = new 
		List<item_list>
		();
		for (int items_i = 0; items_i < items_arr_len; items_i++)
		{
			item_list 

			t_item_list = new item_list();
			// Each item_list consumes its own bytes from the shared reader, so the records follow
			// one another with no separators.
			t_item_list.fromBinary(reader);
			items.Add(t_item_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.id);
		writer.write_int(this.status);
		writer.write_int(this.rest_upgrade_time);
		writer.write_int(this.rest_produce_time);
		writer.write_int(this.rest_produce_cd);
		ushort items_arr_len = (ushort)items.Count;
		writer.write_short(items_arr_len);
		for (int items_i = 0; items_i < items_arr_len; items_i++)
		{
			item_list 

			t_item_list = items[items_i];
			t_item_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// A 64-bit uid followed by a list of home_building_base_info records.
/// </summary>
public class pt_home_building_list_d270 : Pt
{
	 public ulong uid;
	 public 
List<home_building_base_info>
 building_list = new 
List<home_building_base_info>();
	public pt_home_building_list_d270()
	{
		Id = 53872;
	}

	public override Pt createNew()
	{
		return new pt_home_building_list_d270();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The ulong uid is read before the list count, as toBinary writes it.
		this.uid = reader.Read_ulong();
		ushort building_list_arr_len = reader.Read_ushort();
		building_list = new 
		List<home_building_base_info>
		();
		for (int building_list_i = 0; building_list_i < building_list_arr_len; building_list_i++)
		{
			home_building_base_info 

			t_home_building_base_info = new home_building_base_info();
			t_home_building_base_info.fromBinary(reader);
			building_list.Add(t_home_building_base_info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.uid);
		ushort building_list_arr_len = (ushort)building_list.Count;
		writer.write_short(building_list_arr_len);
		for (int building_list_i = 0; building_list_i < building_list_arr_len; building_list_i++)
		{
			home_building_base_info 

			t_home_building_base_info = building_list[building_list_i];
			t_home_building_base_info.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// The wire order differs from the declaration order. It runs id, rest_upgrade_time, rest_res_num,
/// the worker list, the assistant list, and only then status.
/// </summary>
public class pt_home_building_mine_info_d272 : Pt
{
	 public uint id;
	 public uint rest_upgrade_time;
	 public uint rest_res_num;
	 public uint status;
	 public 
List<home_building_worker_info>
 worker_list = new 
List<home_building_worker_info>();
	 public 
List<home_building_worker_info>
 assistant_list = new 
List<home_building_worker_info>();
	public pt_home_building_mine_info_d272()
	{
		Id = 53874;
	}

	public override Pt createNew()
	{
		return new pt_home_building_mine_info_d272();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.id = reader.Read_uint();
		this.rest_upgrade_time = reader.Read_uint();
		this.rest_res_num = reader.Read_uint();
		// Two lists of the same element type follow each other, and each has its own count, which
		// is how the reader knows where worker_list ends. With counts 2 and 1, two records go into
		// worker_list and then one into assistant_list.
		ushort worker_list_arr_len = reader.Read_ushort();
		worker_list = new 
		List<home_building_worker_info>
		();
		for (int worker_list_i = 0; worker_list_i < worker_list_arr_len; worker_list_i++)
		{
			home_building_worker_info 

			t_home_building_worker_info = new home_building_worker_info();
			t_home_building_worker_info.fromBinary(reader);
			worker_list.Add(t_home_building_worker_info);
		}
		// This second count is read only after every worker record has been consumed, so a worker
		// record that reads too much or too little would corrupt this value.
		ushort assistant_list_arr_len = reader.Read_ushort();
		assistant_list = new 
		List<home_building_worker_info>
		();
		for (int assistant_list_i = 0; assistant_list_i < assistant_list_arr_len; assistant_list_i++)
		{
			home_building_worker_info 

			t_home_building_worker_info = new home_building_worker_info();
			t_home_building_worker_info.fromBinary(reader);
			assistant_list.Add(t_home_building_worker_info);
		}
		// status is read last, after both lists, and toBinary writes it last too. Moving either
		// line alone would misread the list data or status.
		this.status = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.id);
		writer.write_int(this.rest_upgrade_time);
		writer.write_int(this.rest_res_num);
		ushort worker_list_arr_len = (ushort)worker_list.Count;
		writer.write_short(worker_list_arr_len);
		for (int worker_list_i = 0; worker_list_i < worker_list_arr_len; worker_list_i++)
		{
			home_building_worker_info 

			t_home_building_worker_info = worker_list[worker_list_i];
			t_home_building_worker_info.toBinary(writer);
		}
		// The assistant count is written after all worker records, mirroring fromBinary.
		ushort assistant_list_arr_len = (ushort)assistant_list.Count;
		writer.write_short(assistant_list_arr_len);
		for (int assistant_list_i = 0; assistant_list_i < assistant_list_arr_len; assistant_list_i++)
		{
			home_building_worker_info 

			t_home_building_worker_info = assistant_list[assistant_list_i];
			t_home_building_worker_info.toBinary(writer);
		}
		// Written after both lists to match where fromBinary reads it.
		writer.write_int(this.status);
		return writer.data;
	}
}

/// <summary>
/// An id plus a list of plain bytes, which are stored directly rather than as nested record
/// objects.
/// </summary>
public class pt_home_building_req_produce_d275 : Pt
{
	 public uint id;
	 public 
List<byte>
 idx_list = new 
List<byte>();
	public pt_home_building_req_produce_d275()
	{
		Id = 53877;
	}

	public override Pt createNew()
	{
		return new pt_home_building_req_produce_d275();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.id = reader.Read_uint();
		ushort idx_list_arr_len = reader.Read_ushort();
		idx_list = new 
		List<byte>
		();
		for (int idx_list_i = 0; idx_list_i < idx_list_arr_len; idx_list_i++)
		{
			// Each entry is read with Read_byte itself instead of through a nested fromBinary, so
			// there is no element class for this list.
			byte t_idx_list = reader.Read_byte();
			idx_list.Add(t_idx_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.id);
		ushort idx_list_arr_len = (ushort)idx_list.Count;
		writer.write_short(idx_list_arr_len);
		for (int idx_list_i = 0; idx_list_i < idx_list_arr_len; idx_list_i++)
		{
			byte t_idx_list = idx_list[idx_list_i];
			// Each byte is written directly with write_byte, mirroring Read_byte in fromBinary.
			writer.write_byte(t_idx_list);
		}
		return writer.data;
	}
}

/// <summary>
/// Three signed ints in a fixed order: killed_mlev, is_kill, kill_num.
/// </summary>
public class pt_honor_kill_d231 : Pt
{
	 public int killed_mlev;
	 public int is_kill;
	 public int kill_num;
	public pt_honor_kill_d231()
	{
		Id = 53809;
	}

	public override Pt createNew()
	{
		return new pt_honor_kill_d231();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The three reads follow the same order as the three writes in toBinary.
		this.killed_mlev = reader.Read_int();
		this.is_kill = reader.Read_int();
		this.kill_num = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.killed_mlev);
		writer.write_int(this.is_kill);
		writer.write_int(this.kill_num);
		return writer.data;
	}
}

/// <summary>
/// Holds only a list of inscription_list records, where the element class and the field share a
/// name.
/// </summary>
public class pt_inscription_info_d187 : Pt
{
	 public 
List<inscription_list>
 inscription_list = new 
List<inscription_list>();
	public pt_inscription_info_d187()
	{
		Id = 53639;
	}

	public override Pt createNew()
	{
		return new pt_inscription_info_d187();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort inscription_list_arr_len = reader.Read_ushort();
		inscription_list = new 
		List<inscription_list>
		();
		for (int inscription_list_i = 0; inscription_list_i < inscription_list_arr_len; inscription_list_i++)
		{
			// In this declaration and the new expression, inscription_list is the element class.
			// On the Add line, it is the field.
			inscription_list 

			t_inscription_list = new inscription_list();
			t_inscription_list.fromBinary(reader);
			inscription_list.Add(t_inscription_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort inscription_list_arr_len = (ushort)inscription_list.Count;
		writer.write_short(inscription_list_arr_len);
		for (int inscription_list_i = 0; inscription_list_i < inscription_list_arr_len; inscription_list_i++)
		{
			inscription_list 

			t_inscription_list = inscription_list[inscription_list_i];
			t_inscription_list.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// A list of item_des records. pt_item_info_return_d129 has the same layout under a different Id.
/// </summary>
public class pt_item_chg_d008 : Pt
{
	 public 
List<item_des>
 item_list = new 
List<item_des>();
	public pt_item_chg_d008()
	{
		Id = 53256;
	}

	public override Pt createNew()
	{
		return new pt_item_chg_d008();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort item_list_arr_len = reader.Read_ushort();
		item_list = new 
		List<item_des>
		();
		for (int item_list_i = 0; item_list_i < item_list_arr_len; item_list_i++)
		{
			item_des 

			t_item_des = new item_des();
			// Each item_des reads its own fields from the shared reader, so records follow one
			// another without separators.
			t_item_des.fromBinary(reader);
			item_list.Add(t_item_des);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort item_list_arr_len = (ushort)item_list.Count;
		writer.write_short(item_list_arr_len);
		for (int item_list_i = 0; item_list_i < item_list_arr_len; item_list_i++)
		{
			item_des 

			t_item_des = item_list[item_list_i];
			t_item_des.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Three unsigned bag levels come before a list of item_des records, which use the same element
/// encoding as pt_item_chg_d008.
/// </summary>
public class pt_item_info_d007 : Pt
{
	 public uint bag_lev;
	 public uint ex_bag_lev;
	 public uint god_bag_lev;
	 public 
List<item_des>
 item_list = new 
List<item_des>();
	public pt_item_info_d007()
	{
		Id = 53255;
	}

	public override Pt createNew()
	{
		return new pt_item_info_d007();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.bag_lev = reader.Read_uint();
		this.ex_bag_lev = reader.Read_uint();
		this.god_bag_lev = reader.Read_uint();
		// The item count follows the three bag levels, so decoding the list only starts after
		// those three values have been consumed.
		ushort item_list_arr_len = reader.Read_ushort();
		item_list = new 
		List<item_des>
		();
		for (int item_list_i = 0; item_list_i < item_list_arr_len; item_list_i++)
		{
			item_des 

			t_item_des = new item_des();
			t_item_des.fromBinary(reader);
			item_list.Add(t_item_des);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The bag levels are written in the same order fromBinary reads them, ahead of the item
		// count.
		writer.write_int(this.bag_lev);
		writer.write_int(this.ex_bag_lev);
		writer.write_int(this.god_bag_lev);
		ushort item_list_arr_len = (ushort)item_list.Count;
		writer.write_short(item_list_arr_len);
		for (int item_list_i = 0; item_list_i < item_list_arr_len; item_list_i++)
		{
			item_des 

			t_item_des = item_list[item_list_i];
			t_item_des.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Same list-only layout of item_des as pt_item_chg_d008, told apart only by Id 53545, which is
/// 0xD129.
/// </summary>
public class pt_item_info_return_d129 : Pt
{
	 public 
List<item_des>
 item_list = new 
List<item_des>();
	public pt_item_info_return_d129()
	{
		Id = 53545;
	}

	public override Pt createNew()
	{
		return new pt_item_info_return_d129();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort item_list_arr_len = reader.Read_ushort();
		item_list = new 
		List<item_des>
		();
		for (int item_list_i = 0; item_list_i < item_list_arr_len; item_list_i++)
		{
			item_des 

			t_item_des = new item_des();
			t_item_des.fromBinary(reader);
			item_list.Add(t_item_des);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort item_list_arr_len = (ushort)item_list.Count;
		writer.write_short(item_list_arr_len);
		for (int item_list_i = 0; item_list_i < item_list_arr_len; item_list_i++)
		{
			item_des 

			t_item_des = item_list[item_list_i];
			t_item_des.toBinary(writer);
		}
		return writer.data;
	}
}

/// <summary>
/// Holds only a list of item_model_clothes records, where the element class and the field share a
/// name.
/// </summary>
public class pt_item_model_clothes_d146 : Pt
{
	 public 
List<item_model_clothes>
 item_model_clothes = new 
List<item_model_clothes>();
	public pt_item_model_clothes_d146()
	{
		Id = 53574;
	}

	public override Pt createNew()
	{
		return new pt_item_model_clothes_d146();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort item_model_clothes_arr_len = reader.Read_ushort();
		item_model_clothes = new 
		List<item_model_clothes>
		();
		for (int item_model_clothes_i = 0; item_model_clothes_i < item_model_clothes_arr_len; item_model_clothes_i++)
		{
			// Resolves to the element class in this type position. The Add call below refers to
			// the field instead.
			item_model_clothes 

			t_item_model_clothes = new item_model_clothes();
			t_item_model_clothes.fromBinary(reader);
			item_model_clothes.Add(t_item_model_clothes);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort item_model_clothes_arr_len = (ushort)item_model_clothes.Count;
		writer.write_short(item_model_clothes_arr_len);
		for (int item_model_clothes_i = 0; item_model_clothes_i < item_model_clothes_arr_len; item_model_clothes_i++)
		{
			item_model_clothes 

			t_item_model_clothes = item_model_clothes[item_model_clothes_i];
			// Each element writes itself to the shared writer, so the output is the count followed
			// by the records back to back.
			t_item_model_clothes.toBinary(writer);
		}
		return writer.data;
	}
}
