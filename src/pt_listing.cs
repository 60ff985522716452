/*
 * Defines a set of network messages, each deriving from Pt, that convert their public fields to
 * and from a byte array. Every constructor sets the inherited Id, and in each class here it equals
 * the hexadecimal suffix of the class name (0xd416 is 54294). fromBinary wraps the input in a
 * fresh ByteReader and reads the fields in declaration order; toBinary fills a fresh ByteWriter
 * with the same fields in the same order and returns its data, so the two methods must always be
 * changed together. Lists travel as a ushort count followed by that many elements, and nested
 * element types read or write themselves through the shared reader or writer, advancing it in
 * place. createNew returns a new, empty instance of the same message type.
 */
#pragma warning disable 219, 162

using System.Collections.Generic;

using st.net.NetBase;

/// <summary>
/// Carries only a list of plain uint values; it is the one list message here whose elements are not
/// objects that encode themselves.
/// </summary>
public class pt_join_hero_challenge_d416 : Pt
{
	/// <summary>
	/// Starting with an empty list lets toBinary run on a freshly built instance and write a zero
	/// count instead of throwing; if the field is set to null, the Count access in toBinary throws.
	/// </summary>
	public List<uint> hero_challenge_id_list = new List<uint>();

	public pt_join_hero_challenge_d416()
	{
		Id = 54294;
	}

	override public Pt createNew()
	{
		return new pt_join_hero_challenge_d416();
	}

	/// <summary>
	/// Each call replaces the inherited reader field with one that starts at the beginning of
	/// binary, so no read position carries over from an earlier decode.
	/// </summary>
	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		ushort hero_challenge_id_list_size = reader.Read_ushort();
		// A new list replaces whatever the field held, so decoding into a reused instance never
		// appends to stale entries.
		hero_challenge_id_list = new List<uint>();
		// The count read just before bounds the loop; a count of 0 leaves the list empty and reads
		// nothing more.
		for(int i = 0; i < hero_challenge_id_list_size;i++){
		uint hero_challenge_id_list_unit;

			    hero_challenge_id_list_unit = reader.Read_uint();
			hero_challenge_id_list.Add(hero_challenge_id_list_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		// The cast keeps only the low 16 bits of Count: a list of 70000 ids gives 70000 - 65536 =
		// 4464, and because the loop is bounded by that cast value, only the first 4464 ids are
		// written, so the count on the wire still matches the elements that follow it.
		ushort hero_challenge_id_list_size = (ushort)hero_challenge_id_list.Count;
		writer.write_short(hero_challenge_id_list_size);
		for(int hero_challenge_id_list_index = 0; hero_challenge_id_list_index < hero_challenge_id_list_size;hero_challenge_id_list_index++){
		uint hero_challenge_id_list_unit = hero_challenge_id_list[hero_challenge_id_list_index];

		    // write_int is handed the uint as is, mirroring Read_uint in fromBinary.
		    writer.write_int(hero_challenge_id_list_unit);
		}


		// The writer was created at the top of this call, so repeated calls return separate arrays
		// rather than concatenated output.
		return writer.data;
	}

}
/// <summary>
/// Holds a list of combat_entourage_list objects, each of which serializes its own fields.
/// </summary>
public class pt_last_called_hero_d31a : Pt
{
	public List<combat_entourage_list> combat_entourage_list = new List<combat_entourage_list>();

	public pt_last_called_hero_d31a()
	{
		Id = 54042;
	}

	override public Pt createNew()
	{
		return new pt_last_called_hero_d31a();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		ushort combat_entourage_list_size = reader.Read_ushort();
		combat_entourage_list = new List<combat_entourage_list>();
		for(int i = 0; i < combat_entourage_list_size;i++){
		// A new element object is made on every iteration, so list entries never share an
		// instance.
		combat_entourage_list combat_entourage_list_unit = null;

			if(combat_entourage_list_unit == null) combat_entourage_list_unit = new combat_entourage_list();
				// The element consumes its own fields from the shared reader and leaves it
				// positioned at the start of the next element, which is why the count must be read
				// before any element.
				combat_entourage_list_unit.fromBinary(reader);
			combat_entourage_list.Add(combat_entourage_list_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		ushort combat_entourage_list_size = (ushort)combat_entourage_list.Count;
		writer.write_short(combat_entourage_list_size);
		for(int combat_entourage_list_index = 0; combat_entourage_list_index < combat_entourage_list_size;combat_entourage_list_index++){
		combat_entourage_list combat_entourage_list_unit = combat_entourage_list[combat_entourage_list_index];

			// Each element appends to this same writer, so its output layout must match what its
			// fromBinary(reader) consumes.
			combat_entourage_list_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_legendary_level_exp_info_f06a : Pt
{
	public uint exp;
	public List<legendary_exp_buy_list> list = new List<legendary_exp_buy_list>();

	public pt_legendary_level_exp_info_f06a()
	{
		Id = 61546;
	}

	override public Pt createNew()
	{
		return new pt_legendary_level_exp_info_f06a();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// exp comes before the list count on the wire; moving it after the list in only one of the
		// two methods would shift every later value.
		exp = reader.Read_uint();

		ushort list_size = reader.Read_ushort();
		list = new List<legendary_exp_buy_list>();
		for(int i = 0; i < list_size;i++){
		legendary_exp_buy_list list_unit = null;

			if(list_unit == null) list_unit = new legendary_exp_buy_list();
				list_unit.fromBinary(reader);
			list.Add(list_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_int(exp);

		ushort list_size = (ushort)list.Count;
		writer.write_short(list_size);
		for(int list_index = 0; list_index < list_size;list_index++){
		legendary_exp_buy_list list_unit = list[list_index];

			list_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_legendary_level_info_f068 : Pt
{
	public List<legendary_level_info_list> list = new List<legendary_level_info_list>();

	public pt_legendary_level_info_f068()
	{
		Id = 61544;
	}

	override public Pt createNew()
	{
		return new pt_legendary_level_info_f068();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// Same count-then-elements layout as the other list messages; an empty list round-trips as
		// a lone zero count.
		ushort list_size = reader.Read_ushort();
		list = new List<legendary_level_info_list>();
		for(int i = 0; i < list_size;i++){
		legendary_level_info_list list_unit = null;

			if(list_unit == null) list_unit = new legendary_level_info_list();
				list_unit.fromBinary(reader);
			list.Add(list_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		ushort list_size = (ushort)list.Count;
		writer.write_short(list_size);
		for(int list_index = 0; list_index < list_size;list_index++){
		legendary_level_info_list list_unit = list[list_index];

			list_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_legendary_level_start_f05f : Pt
{
	public string info;

	public pt_legendary_level_start_f05f()
	{
		Id = 61535;
	}

	override public Pt createNew()
	{
		return new pt_legendary_level_start_f05f();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// The entire payload is a single string; how its length is framed is handled inside
		// ByteReader.
		info = reader.Read_str();

	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_str(info);

		return writer.data;
	}

}
public class pt_limit_achievement_info_f029 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public List<limit_achievement_des> datas = new List<limit_achievement_des>();

	public pt_limit_achievement_info_f029()
	{
		Id = 61481;
	}

	override public Pt createNew()
	{
		return new pt_limit_achievement_info_f029();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// Two uint times, then a string, then the list: this sequence is the wire layout, and
		// toBinary writes the identical sequence.
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		desc = reader.Read_str();

		ushort datas_size = reader.Read_ushort();
		datas = new List<limit_achievement_des>();
		for(int i = 0; i < datas_size;i++){
		limit_achievement_des datas_unit = null;

			if(datas_unit == null) datas_unit = new limit_achievement_des();
				datas_unit.fromBinary(reader);
			datas.Add(datas_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);

		// The same 16-bit truncation of Count applies here as in the other list writers.
		ushort datas_size = (ushort)datas.Count;
		writer.write_short(datas_size);
		for(int datas_index = 0; datas_index < datas_size;datas_index++){
		limit_achievement_des datas_unit = datas[datas_index];

			datas_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_login_auth_succ_a110 : Pt
{
	public string jsondata;

	public pt_login_auth_succ_a110()
	{
		Id = 41232;
	}

	override public Pt createNew()
	{
		return new pt_login_auth_succ_a110();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// jsondata is kept as the raw string read; nothing in this class parses it.
		jsondata = reader.Read_str();

	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_str(jsondata);

		return writer.data;
	}

}
public class pt_loginact_info_d30c : Pt
{
	public uint startTime;
	public uint endTime;
	public uint loginDays;
	public uint diamond;
	public List<loginact_des> loginacts = new List<loginact_des>();

	public pt_loginact_info_d30c()
	{
		Id = 54028;
	}

	override public Pt createNew()
	{
		return new pt_loginact_info_d30c();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// Four uints in fixed order precede the list; each read depends on the ones before it
		// having consumed exactly their own bytes.
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		loginDays = reader.Read_uint();
		diamond = reader.Read_uint();

		ushort loginacts_size = reader.Read_ushort();
		loginacts = new List<loginact_des>();
		for(int i = 0; i < loginacts_size;i++){
		loginact_des loginacts_unit = null;

			if(loginacts_unit == null) loginacts_unit = new loginact_des();
				loginacts_unit.fromBinary(reader);
			loginacts.Add(loginacts_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(loginDays);
		writer.write_int(diamond);

		ushort loginacts_size = (ushort)loginacts.Count;
		writer.write_short(loginacts_size);
		for(int loginacts_index = 0; loginacts_index < loginacts_size;loginacts_index++){
		loginact_des loginacts_unit = loginacts[loginacts_index];

			loginacts_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_lottery_carousel_list_f057 : Pt
{
	public List<id_list> list = new List<id_list>();

	public pt_lottery_carousel_list_f057()
	{
		Id = 61527;
	}

	override public Pt createNew()
	{
		return new pt_lottery_carousel_list_f057();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// Each id_list element decodes itself from the shared reader, so the count alone does not
		// tell how many bytes the list occupies.
		ushort list_size = reader.Read_ushort();
		list = new List<id_list>();
		for(int i = 0; i < list_size;i++){
		id_list list_unit = null;

			if(list_unit == null) list_unit = new id_list();
				list_unit.fromBinary(reader);
			list.Add(list_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		ushort list_size = (ushort)list.Count;
		writer.write_short(list_size);
		for(int list_index = 0; list_index < list_size;list_index++){
		id_list list_unit = list[list_index];

			list_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_mastery_d020 : Pt
{
	public List<mastery_list> masterys = new List<mastery_list>();

	public pt_mastery_d020()
	{
		Id = 53280;
	}

	override public Pt createNew()
	{
		return new pt_mastery_d020();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// A count of 0 produces an empty masterys list and ends the decode.
		ushort masterys_size = reader.Read_ushort();
		masterys = new List<mastery_list>();
		for(int i = 0; i < masterys_size;i++){
		mastery_list masterys_unit = null;

			if(masterys_unit == null) masterys_unit = new mastery_list();
				masterys_unit.fromBinary(reader);
			masterys.Add(masterys_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		ushort masterys_size = (ushort)masterys.Count;
		writer.write_short(masterys_size);
		for(int masterys_index = 0; masterys_index < masterys_size;masterys_index++){
		mastery_list masterys_unit = masterys[masterys_index];

			masterys_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_match_succ_d218 : Pt
{
	public uint sort;
	public uint id;
	/// <summary>
	/// Field names are not written to the wire, only values in order, so memebers can be renamed
	/// without changing the encoding.
	/// </summary>
	public List<match_succ_list> memebers = new List<match_succ_list>();

	public pt_match_succ_d218()
	{
		Id = 53784;
	}

	override public Pt createNew()
	{
		return new pt_match_succ_d218();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// sort and id are read before the member count, matching the order toBinary writes them.
		sort = reader.Read_uint();
		id = reader.Read_uint();

		ushort memebers_size = reader.Read_ushort();
		memebers = new List<match_succ_list>();
		for(int i = 0; i < memebers_size;i++){
		match_succ_list memebers_unit = null;

			if(memebers_unit == null) memebers_unit = new match_succ_list();
				memebers_unit.fromBinary(reader);
			memebers.Add(memebers_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_int(sort);
		writer.write_int(id);

		ushort memebers_size = (ushort)memebers.Count;
		writer.write_short(memebers_size);
		for(int memebers_index = 0; memebers_index < memebers_size;memebers_index++){
		match_succ_list memebers_unit = memebers[memebers_index];

			memebers_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_maze_event_f050 : Pt
{
	public uint id;
	public string name;
	public uint lev;
	public uint vip_lev;
	public uint head_id;
	public uint fighting;
	public uint server_id;
	public string servername;
	public uint monster_type;

	public pt_maze_event_f050()
	{
		Id = 61520;
	}

	override public Pt createNew()
	{
		return new pt_maze_event_f050();
	}

	/// <summary>
	/// A flat record with no lists; the two strings sit between numeric fields, so name and
	/// servername cannot be moved in one method without shifting every value after them.
	/// </summary>
	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		id = reader.Read_uint();
		name = reader.Read_str();
		lev = reader.Read_uint();
		vip_lev = reader.Read_uint();
		head_id = reader.Read_uint();
		fighting = reader.Read_uint();
		server_id = reader.Read_uint();
		servername = reader.Read_str();
		monster_type = reader.Read_uint();

	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_int(id);
		writer.write_str(name);
		writer.write_int(lev);
		writer.write_int(vip_lev);
		writer.write_int(head_id);
		writer.write_int(fighting);
		writer.write_int(server_id);
		writer.write_str(servername);
		writer.write_int(monster_type);

		return writer.data;
	}

}
public class pt_maze_info_f049 : Pt
{
	public uint state;
	public uint has_settled;
	public uint power;
	public uint buy_times;
	public uint lucky;
	public uint bagdge;
	public uint inspare;
	public uint re_time;
	public uint step;
	public List<item_list> rewards = new List<item_list>();
	public List<maze_record> records = new List<maze_record>();

	public pt_maze_info_f049()
	{
		Id = 61513;
	}

	override public Pt createNew()
	{
		return new pt_maze_info_f049();
	}

	/// <summary>
	/// Nine uints come first, then the rewards list, then the records list; each list carries its
	/// own count, read only after every element of the list before it has been consumed.
	/// </summary>
	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		state = reader.Read_uint();
		has_settled = reader.Read_uint();
		power = reader.Read_uint();
		buy_times = reader.Read_uint();
		lucky = reader.Read_uint();
		bagdge = reader.Read_uint();
		inspare = reader.Read_uint();
		re_time = reader.Read_uint();
		step = reader.Read_uint();

		ushort rewards_size = reader.Read_ushort();
		rewards = new List<item_list>();
		for(int i = 0; i < rewards_size;i++){
		item_list rewards_unit = null;

			if(rewards_unit == null) rewards_unit = new item_list();
				rewards_unit.fromBinary(reader);
			rewards.Add(rewards_unit);
		}


		ushort records_size = reader.Read_ushort();
		records = new List<maze_record>();
		// The records count is read from wherever the last rewards element left the reader, so a
		// rewards element that reads too few or too many bytes corrupts the whole records list.
		for(int i = 0; i < records_size;i++){
		maze_record records_unit = null;

			if(records_unit == null) records_unit = new maze_record();
				records_unit.fromBinary(reader);
			records.Add(records_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_int(state);
		writer.write_int(has_settled);
		writer.write_int(power);
		writer.write_int(buy_times);
		writer.write_int(lucky);
		writer.write_int(bagdge);
		writer.write_int(inspare);
		writer.write_int(re_time);
		writer.write_int(step);

		// rewards is written fully before the records count, preserving the order fromBinary
		// expects.
		ushort rewards_size = (ushort)rewards.Count;
		writer.write_short(rewards_size);
		for(int rewards_index = 0; rewards_index < rewards_size;rewards_index++){
		item_list rewards_unit = rewards[rewards_index];

			rewards_unit.toBinary(writer);
		}


		ushort records_size = (ushort)records.Count;
		writer.write_short(records_size);
		for(int records_index = 0; records_index < records_size;records_index++){
		maze_record records_unit = records[records_index];

			records_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_maze_ranklist_f058 : Pt
{
	public uint my_rank;
	public uint my_lucky;
	public List<maze_ranklist> list = new List<maze_ranklist>();

	public pt_maze_ranklist_f058()
	{
		Id = 61528;
	}

	override public Pt createNew()
	{
		return new pt_maze_ranklist_f058();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// my_rank and my_lucky lead the payload, ahead of the ranking entries.
		my_rank = reader.Read_uint();
		my_lucky = reader.Read_uint();

		ushort list_size = reader.Read_ushort();
		list = new List<maze_ranklist>();
		for(int i = 0; i < list_size;i++){
		maze_ranklist list_unit = null;

			if(list_unit == null) list_unit = new maze_ranklist();
				list_unit.fromBinary(reader);
			list.Add(list_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		writer.write_int(my_rank);
		writer.write_int(my_lucky);

		// The list is written in its current order, and fromBinary rebuilds it in that same order.
		ushort list_size = (ushort)list.Count;
		writer.write_short(list_size);
		for(int list_index = 0; list_index < list_size;list_index++){
		maze_ranklist list_unit = list[list_index];

			list_unit.toBinary(writer);
		}


		return writer.data;
	}

}
public class pt_medicine_f012 : Pt
{
	public List<buff_list> buff = new List<buff_list>();

	public pt_medicine_f012()
	{
		Id = 61458;
	}

	override public Pt createNew()
	{
		return new pt_medicine_f012();
	}

	override public void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);

		// The buff count comes first on the wire; the message has no other fields.
		ushort buff_size = reader.Read_ushort();
		buff = new List<buff_list>();
		for(int i = 0; i < buff_size;i++){
		buff_list buff_unit = null;

			if(buff_unit == null) buff_unit = new buff_list();
				buff_unit.fromBinary(reader);
			buff.Add(buff_unit);
		}


	}

	override public byte[] toBinary()
	{
		writer = new ByteWriter();

		ushort buff_size = (ushort)buff.Count;
		writer.write_short(buff_size);
		for(int buff_index = 0; buff_index < buff_size;buff_index++){
		buff_list buff_unit = buff[buff_index];

			// Each buff_list element writes its own fields into this shared writer, after the
			// count.
			buff_unit.toBinary(writer);
		}


		return writer.data;
	}

}
