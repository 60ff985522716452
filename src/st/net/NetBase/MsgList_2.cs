/*
 * Defines network message classes derived from Pt. Each one holds a single message's fields and
 * turns them into a byte array or reads them back from one. Each constructor sets the inherited
 * Id, and createNew returns a blank instance of the same class. fromBinary reads the fields in
 * declaration order through a new ByteReader kept in the inherited reader field. toBinary writes
 * the same fields in the same order to a new ByteWriter and returns its data. Lists travel as a
 * 16-bit count followed by the elements, each element sharing the message's reader or writer. Two
 * classes have no fields and produce an empty payload.
 */
using System;

namespace st.net.NetBase
{
	/// <summary>
	/// Carries a 64-bit owner id and three 32-bit values: owner_hp, boss_id and boss_hp. Like every
	/// class here, its Id matches the hex suffix of the class name: 61531 is 0xF05B.
	/// </summary>
	public class pt_melle_boss_scene_info_f05b : Pt
	{

		/// <summary>
		/// Read with Read_ulong but written through write_long after a cast to Int64, so the same
		/// 64 bits are handed over. A value above Int64.MaxValue reaches the writer as a negative
		/// number.
		/// </summary>
		public System.UInt64 owner_id;
		public System.UInt32 owner_hp;
		public System.UInt32 boss_id;
		public System.UInt32 boss_hp;
		/// <summary>
		/// The base constructor runs first and Id is assigned afterwards, so any Id the base sets
		/// is replaced by 61531 here.
		/// </summary>
		public pt_melle_boss_scene_info_f05b():base()
		{
			Id = 61531;
		}
		
		/// <summary>
		/// Returns a fresh, empty instance of this exact class, so code holding any Pt can get
		/// another object of the same message type without naming the class.
		/// </summary>
		public override Pt createNew()
		{
			return new pt_melle_boss_scene_info_f05b();
		}
		
		/// <summary>
		/// A new ByteReader is made on each call and stored in the inherited field, so reading
		/// always starts at the beginning of binary. The read order must match the write order in
		/// toBinary: owner_id, owner_hp, boss_id, boss_hp. Bytes after boss_hp are not touched
		/// here.
		/// </summary>
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			owner_id = reader.Read_ulong();
			owner_hp = reader.Read_uint();
			boss_id = reader.Read_uint();
			boss_hp = reader.Read_uint();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			// write_long and write_int take signed values. In the default unchecked context these
			// casts keep the bit pattern, so an owner_hp of 3000000000 is passed as -1294967296.
			writer.write_long((Int64)owner_id);
			writer.write_int((Int32)owner_hp);
			writer.write_int((Int32)boss_id);
			writer.write_int((Int32)boss_hp);
			
			// The writer stays in the inherited field after this returns. A later toBinary call
			// replaces it with a new writer rather than appending to the old data.
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries three 32-bit counters followed by a variable-length list of melleboss_list entries.
	/// The list sits at the end of the payload, after type, reward_times and buy_times.
	/// </summary>
	public class pt_melleboss_info_f059 : Pt
	{

		public System.UInt32 type;
		public System.UInt32 reward_times;
		public System.UInt32 buy_times;
		/// <summary>
		/// The initializer lets toBinary run on a newly created instance and write a count of 0
		/// without fromBinary having been called first.
		/// </summary>
		public System.Collections.Generic.List<st.net.NetBase.melleboss_list> list = new System.Collections.Generic.List<st.net.NetBase.melleboss_list>();
		public pt_melleboss_info_f059():base()
		{
			Id = 61529;
		}
		
		public override Pt createNew()
		{
			return new pt_melleboss_info_f059();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			type = reader.Read_uint();
			reward_times = reader.Read_uint();
			buy_times = reader.Read_uint();
			// The count is read as UInt16, so a message holds at most 65535 entries. Each entry's
			// fromBinary gets this same reader and continues from the byte right after the count,
			// so entries are packed back to back.
			System.UInt16 cnt_list = reader.Read_ushort();
			// A new list replaces whatever the field held before, so calling fromBinary twice on
			// one object leaves only the second message's entries.
			list = new System.Collections.Generic.List<st.net.NetBase.melleboss_list>();
			for(int i=0;i<cnt_list;i++)
			{
				st.net.NetBase.melleboss_list val = new st.net.NetBase.melleboss_list();
				val.fromBinary(reader);
				list.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)type);
			writer.write_int((Int32)reward_times);
			writer.write_int((Int32)buy_times);
			// Count is narrowed to UInt16, then to Int16 for write_short. A list of 65537 items
			// gives cnt_l = 1, so only the first item is written and the count matches what
			// follows it.
			System.UInt16 cnt_l = (System.UInt16)list.Count;
			writer.write_short((Int16)cnt_l);
			for(int i = 0 ; i < cnt_l ; i ++)
			{
				st.net.NetBase.melleboss_list val = list[i];
				// The element writes into the message's own writer, so its bytes follow the count
				// or the previous element directly, with no separate length.
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries a single 32-bit boss_id, read with Read_uint and written through write_int after a
	/// signed cast.
	/// </summary>
	public class pt_melleboss_revive_f05d : Pt
	{

		public System.UInt32 boss_id;
		public pt_melleboss_revive_f05d():base()
		{
			Id = 61533;
		}
		
		public override Pt createNew()
		{
			return new pt_melleboss_revive_f05d();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			boss_id = reader.Read_uint();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)boss_id);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// The field here is a signed int, so Read_int and write_int are used directly. The (Int32)
	/// cast in toBinary changes nothing.
	/// </summary>
	public class pt_melting_suc_d30f : Pt
	{

		public int melting_num;
		public pt_melting_suc_d30f():base()
		{
			Id = 54031;
		}
		
		public override Pt createNew()
		{
			return new pt_melting_suc_d30f();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			melting_num = reader.Read_int();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)melting_num);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Has no fields: the message is fully described by its Id of 53792, and its payload is empty.
	/// </summary>
	public class pt_military_prize_d220 : Pt
	{

		public pt_military_prize_d220():base()
		{
			Id = 53792;
		}
		
		public override Pt createNew()
		{
			return new pt_military_prize_d220();
		}
		
		public override void fromBinary(byte[] binary)
		{
			// A reader is still created over the given bytes and left in the inherited field, even
			// though nothing is read from it.
			reader = new ByteReader(binary);
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			// Returns the data of a writer that nothing was written to, which is the empty payload
			// this message sends.
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries use_skill_id followed by a counted list of military_skill_info entries.
	/// </summary>
	public class pt_military_skill_d410 : Pt
	{

		public System.UInt32 use_skill_id;
		public System.Collections.Generic.List<st.net.NetBase.military_skill_info> military_skill_list = new System.Collections.Generic.List<st.net.NetBase.military_skill_info>();
		public pt_military_skill_d410():base()
		{
			Id = 54288;
		}
		
		public override Pt createNew()
		{
			return new pt_military_skill_d410();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			use_skill_id = reader.Read_uint();
			// The count comes right after use_skill_id. Each military_skill_info reads its own
			// fields from the shared reader, so the loop leaves the reader positioned after the
			// last entry.
			System.UInt16 cnt_military_skill_list = reader.Read_ushort();
			military_skill_list = new System.Collections.Generic.List<st.net.NetBase.military_skill_info>();
			for(int i=0;i<cnt_military_skill_list;i++)
			{
				st.net.NetBase.military_skill_info val = new st.net.NetBase.military_skill_info();
				val.fromBinary(reader);
				military_skill_list.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)use_skill_id);
			// The same UInt16 narrowing as the other lists applies here. The loop runs to cnt_m
			// rather than to Count, so the number of entries written always equals the count sent.
			System.UInt16 cnt_m = (System.UInt16)military_skill_list.Count;
			writer.write_short((Int16)cnt_m);
			for(int i = 0 ; i < cnt_m ; i ++)
			{
				st.net.NetBase.military_skill_info val = military_skill_list[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Mixes field widths: one byte, six 32-bit values and four 16-bit values, then two counted
	/// lists in fixed order, exchange_times first and defend_records second.
	/// </summary>
	public class pt_mining_info_e213 : Pt
	{

		public System.Byte status;
		public System.UInt32 mining_left_seconds;
		public System.UInt32 protect_left_seconds;
		public System.UInt32 cur_gain;
		public System.UInt32 cur_max_gain;
		public System.UInt32 gain;
		public System.UInt32 grab;
		public System.UInt16 graped_times;
		public System.UInt16 grap_buy_times;
		public System.UInt16 inspire;
		public System.Collections.Generic.List<st.net.NetBase.property_list> exchange_times = new System.Collections.Generic.List<st.net.NetBase.property_list>();
		public System.Collections.Generic.List<st.net.NetBase.mining_defend_des> defend_records = new System.Collections.Generic.List<st.net.NetBase.mining_defend_des>();
		public pt_mining_info_e213():base()
		{
			Id = 57875;
		}
		
		public override Pt createNew()
		{
			return new pt_mining_info_e213();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			// status is a single byte, read with Read_byte and written with write_byte with no
			// cast.
			status = reader.Read_byte();
			mining_left_seconds = reader.Read_uint();
			protect_left_seconds = reader.Read_uint();
			cur_gain = reader.Read_uint();
			cur_max_gain = reader.Read_uint();
			gain = reader.Read_uint();
			grab = reader.Read_uint();
			// These three UInt16 fields go out through write_short after an Int16 cast. For
			// example, 40000 is passed as -25536, which keeps the same 16 bits.
			graped_times = reader.Read_ushort();
			grap_buy_times = reader.Read_ushort();
			inspire = reader.Read_ushort();
			// This 16-bit count is a separate value from the inspire field read just before it. It
			// only says how many property_list entries follow.
			System.UInt16 cnt_exchange_times = reader.Read_ushort();
			exchange_times = new System.Collections.Generic.List<st.net.NetBase.property_list>();
			for(int i=0;i<cnt_exchange_times;i++)
			{
				st.net.NetBase.property_list val = new st.net.NetBase.property_list();
				val.fromBinary(reader);
				exchange_times.Add(val);
			}
			// The second count is read only after every property_list entry has consumed its
			// bytes. If the property_list layout changes, defend_records is read from the wrong
			// position.
			System.UInt16 cnt_defend_records = reader.Read_ushort();
			defend_records = new System.Collections.Generic.List<st.net.NetBase.mining_defend_des>();
			for(int i=0;i<cnt_defend_records;i++)
			{
				st.net.NetBase.mining_defend_des val = new st.net.NetBase.mining_defend_des();
				val.fromBinary(reader);
				defend_records.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_byte(status);
			writer.write_int((Int32)mining_left_seconds);
			writer.write_int((Int32)protect_left_seconds);
			writer.write_int((Int32)cur_gain);
			writer.write_int((Int32)cur_max_gain);
			writer.write_int((Int32)gain);
			writer.write_int((Int32)grab);
			writer.write_short((Int16)graped_times);
			writer.write_short((Int16)grap_buy_times);
			writer.write_short((Int16)inspire);
			System.UInt16 cnt_e = (System.UInt16)exchange_times.Count;
			writer.write_short((Int16)cnt_e);
			for(int i = 0 ; i < cnt_e ; i ++)
			{
				st.net.NetBase.property_list val = exchange_times[i];
				val.toBinary(writer);
			}
			// Each list carries its own count. defend_records is written after all of
			// exchange_times, which is the order fromBinary reads them back in.
			System.UInt16 cnt_d = (System.UInt16)defend_records.Count;
			writer.write_short((Int16)cnt_d);
			for(int i = 0 ; i < cnt_d ; i ++)
			{
				st.net.NetBase.mining_defend_des val = defend_records[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// The payload is nothing but a count and that many mining_list_des entries. An empty list
	/// gives a payload that holds only the count.
	/// </summary>
	public class pt_mining_list_e214 : Pt
	{

		public System.Collections.Generic.List<st.net.NetBase.mining_list_des> datas = new System.Collections.Generic.List<st.net.NetBase.mining_list_des>();
		public pt_mining_list_e214():base()
		{
			Id = 57876;
		}
		
		public override Pt createNew()
		{
			return new pt_mining_list_e214();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			System.UInt16 cnt_datas = reader.Read_ushort();
			datas = new System.Collections.Generic.List<st.net.NetBase.mining_list_des>();
			for(int i=0;i<cnt_datas;i++)
			{
				st.net.NetBase.mining_list_des val = new st.net.NetBase.mining_list_des();
				val.fromBinary(reader);
				datas.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			System.UInt16 cnt_d = (System.UInt16)datas.Count;
			writer.write_short((Int16)cnt_d);
			for(int i = 0 ; i < cnt_d ; i ++)
			{
				st.net.NetBase.mining_list_des val = datas[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries only a counted list of move_sand_list entries. The field has the same name as its
	/// element type and is resolved as the field inside these methods.
	/// </summary>
	public class pt_move_sand_buff_d161 : Pt
	{

		public System.Collections.Generic.List<st.net.NetBase.move_sand_list> move_sand_list = new System.Collections.Generic.List<st.net.NetBase.move_sand_list>();
		public pt_move_sand_buff_d161():base()
		{
			Id = 53601;
		}
		
		public override Pt createNew()
		{
			return new pt_move_sand_buff_d161();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			System.UInt16 cnt_move_sand_list = reader.Read_ushort();
			move_sand_list = new System.Collections.Generic.List<st.net.NetBase.move_sand_list>();
			for(int i=0;i<cnt_move_sand_list;i++)
			{
				// Here the type is named in full, so the element is created as a new
				// move_sand_list object. The unqualified name would refer to the field.
				st.net.NetBase.move_sand_list val = new st.net.NetBase.move_sand_list();
				val.fromBinary(reader);
				move_sand_list.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			System.UInt16 cnt_m = (System.UInt16)move_sand_list.Count;
			writer.write_short((Int16)cnt_m);
			for(int i = 0 ; i < cnt_m ; i ++)
			{
				st.net.NetBase.move_sand_list val = move_sand_list[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Three 32-bit values in the fixed order move_sand_id, scene_item_id, buff_id, each written
	/// through write_int after a signed cast.
	/// </summary>
	public class pt_move_sand_buff_id_d162 : Pt
	{

		public System.UInt32 move_sand_id;
		public System.UInt32 scene_item_id;
		public System.UInt32 buff_id;
		public pt_move_sand_buff_id_d162():base()
		{
			Id = 53602;
		}
		
		public override Pt createNew()
		{
			return new pt_move_sand_buff_id_d162();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			move_sand_id = reader.Read_uint();
			scene_item_id = reader.Read_uint();
			buff_id = reader.Read_uint();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)move_sand_id);
			writer.write_int((Int32)scene_item_id);
			writer.write_int((Int32)buff_id);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Two 32-bit time values, a string and a counted list of mystery_gift_info_des entries, in
	/// that order.
	/// </summary>
	public class pt_mystery_gift_info_f06b : Pt
	{

		public System.UInt32 startTime;
		public System.UInt32 endTime;
		public System.String desc;
		public System.Collections.Generic.List<st.net.NetBase.mystery_gift_info_des> datas = new System.Collections.Generic.List<st.net.NetBase.mystery_gift_info_des>();
		public pt_mystery_gift_info_f06b():base()
		{
			Id = 61547;
		}
		
		public override Pt createNew()
		{
			return new pt_mystery_gift_info_f06b();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			startTime = reader.Read_uint();
			endTime = reader.Read_uint();
			// The string sits between the fixed fields and the list count. How many bytes it takes
			// is up to Read_str, and the list count is read from wherever that leaves the reader.
			desc = reader.Read_str();
			System.UInt16 cnt_datas = reader.Read_ushort();
			datas = new System.Collections.Generic.List<st.net.NetBase.mystery_gift_info_des>();
			for(int i=0;i<cnt_datas;i++)
			{
				st.net.NetBase.mystery_gift_info_des val = new st.net.NetBase.mystery_gift_info_des();
				val.fromBinary(reader);
				datas.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)startTime);
			writer.write_int((Int32)endTime);
			// write_str must produce exactly what Read_str consumes, because the list count is
			// written right after it.
			writer.write_str(desc);
			System.UInt16 cnt_d = (System.UInt16)datas.Count;
			writer.write_short((Int16)cnt_d);
			for(int i = 0 ; i < cnt_d ; i ++)
			{
				st.net.NetBase.mystery_gift_info_des val = datas[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries only a counted list of mystery_store_item_list entries, the same element type that
	/// pt_mystery_store_data_d413 uses, so both encode items identically.
	/// </summary>
	public class pt_mystery_store_buy_d414 : Pt
	{

		public System.Collections.Generic.List<st.net.NetBase.mystery_store_item_list> buy_item_info = new System.Collections.Generic.List<st.net.NetBase.mystery_store_item_list>();
		public pt_mystery_store_buy_d414():base()
		{
			Id = 54292;
		}
		
		public override Pt createNew()
		{
			return new pt_mystery_store_buy_d414();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			System.UInt16 cnt_buy_item_info = reader.Read_ushort();
			buy_item_info = new System.Collections.Generic.List<st.net.NetBase.mystery_store_item_list>();
			for(int i=0;i<cnt_buy_item_info;i++)
			{
				st.net.NetBase.mystery_store_item_list val = new st.net.NetBase.mystery_store_item_list();
				val.fromBinary(reader);
				buy_item_info.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			System.UInt16 cnt_b = (System.UInt16)buy_item_info.Count;
			writer.write_short((Int16)cnt_b);
			for(int i = 0 ; i < cnt_b ; i ++)
			{
				st.net.NetBase.mystery_store_item_list val = buy_item_info[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries mystery_store_finish_time followed by a counted list of mystery_store_item_list
	/// entries.
	/// </summary>
	public class pt_mystery_store_data_d413 : Pt
	{

		public System.UInt32 mystery_store_finish_time;
		/// <summary>
		/// The field has the same name as its element type. The loops below name the type in full
		/// so that a new element is created rather than the field being referred to.
		/// </summary>
		public System.Collections.Generic.List<st.net.NetBase.mystery_store_item_list> mystery_store_item_list = new System.Collections.Generic.List<st.net.NetBase.mystery_store_item_list>();
		public pt_mystery_store_data_d413():base()
		{
			Id = 54291;
		}
		
		public override Pt createNew()
		{
			return new pt_mystery_store_data_d413();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			mystery_store_finish_time = reader.Read_uint();
			System.UInt16 cnt_mystery_store_item_list = reader.Read_ushort();
			mystery_store_item_list = new System.Collections.Generic.List<st.net.NetBase.mystery_store_item_list>();
			for(int i=0;i<cnt_mystery_store_item_list;i++)
			{
				st.net.NetBase.mystery_store_item_list val = new st.net.NetBase.mystery_store_item_list();
				val.fromBinary(reader);
				mystery_store_item_list.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)mystery_store_finish_time);
			System.UInt16 cnt_m = (System.UInt16)mystery_store_item_list.Count;
			writer.write_short((Int16)cnt_m);
			for(int i = 0 ; i < cnt_m ; i ++)
			{
				st.net.NetBase.mystery_store_item_list val = mystery_store_item_list[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries one string, name, as the whole payload. Its encoding is decided by Read_str and
	/// write_str.
	/// </summary>
	public class pt_national_war_call_broadcast_d23b : Pt
	{

		public System.String name;
		public pt_national_war_call_broadcast_d23b():base()
		{
			Id = 53819;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_call_broadcast_d23b();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			name = reader.Read_str();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_str(name);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries one signed 32-bit value, cd_time, read with Read_int.
	/// </summary>
	public class pt_national_war_call_d239 : Pt
	{

		public int cd_time;
		public pt_national_war_call_d239():base()
		{
			Id = 53817;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_call_d239();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			cd_time = reader.Read_int();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)cd_time);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Eight signed 32-bit values in fixed order. Swapping two lines in either fromBinary or
	/// toBinary would silently swap those values on the other side, because no field is tagged on
	/// the wire.
	/// </summary>
	public class pt_national_war_data_d237 : Pt
	{

		public int stat;
		public int time;
		public int camp2_honor;
		public int camp3_honor;
		public int def_camp;
		public int win_camp;
		public int curr_hp;
		public int max_hp;
		public pt_national_war_data_d237():base()
		{
			Id = 53815;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_data_d237();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			stat = reader.Read_int();
			time = reader.Read_int();
			camp2_honor = reader.Read_int();
			camp3_honor = reader.Read_int();
			def_camp = reader.Read_int();
			win_camp = reader.Read_int();
			curr_hp = reader.Read_int();
			max_hp = reader.Read_int();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)stat);
			writer.write_int((Int32)time);
			writer.write_int((Int32)camp2_honor);
			writer.write_int((Int32)camp3_honor);
			writer.write_int((Int32)def_camp);
			writer.write_int((Int32)win_camp);
			writer.write_int((Int32)curr_hp);
			writer.write_int((Int32)max_hp);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries only a counted list of national_war_record entries.
	/// </summary>
	public class pt_national_war_record_d238 : Pt
	{

		public System.Collections.Generic.List<st.net.NetBase.national_war_record> war_records = new System.Collections.Generic.List<st.net.NetBase.national_war_record>();
		public pt_national_war_record_d238():base()
		{
			Id = 53816;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_record_d238();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			System.UInt16 cnt_war_records = reader.Read_ushort();
			war_records = new System.Collections.Generic.List<st.net.NetBase.national_war_record>();
			for(int i=0;i<cnt_war_records;i++)
			{
				st.net.NetBase.national_war_record val = new st.net.NetBase.national_war_record();
				val.fromBinary(reader);
				war_records.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			System.UInt16 cnt_w = (System.UInt16)war_records.Count;
			writer.write_short((Int16)cnt_w);
			for(int i = 0 ; i < cnt_w ; i ++)
			{
				st.net.NetBase.national_war_record val = war_records[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries only a counted list of present_entourage_scrolls entries.
	/// </summary>
	public class pt_national_war_scrolls_d23a : Pt
	{

		public System.Collections.Generic.List<st.net.NetBase.present_entourage_scrolls> present_scrolls = new System.Collections.Generic.List<st.net.NetBase.present_entourage_scrolls>();
		public pt_national_war_scrolls_d23a():base()
		{
			Id = 53818;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_scrolls_d23a();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			System.UInt16 cnt_present_scrolls = reader.Read_ushort();
			present_scrolls = new System.Collections.Generic.List<st.net.NetBase.present_entourage_scrolls>();
			for(int i=0;i<cnt_present_scrolls;i++)
			{
				st.net.NetBase.present_entourage_scrolls val = new st.net.NetBase.present_entourage_scrolls();
				val.fromBinary(reader);
				present_scrolls.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			System.UInt16 cnt_p = (System.UInt16)present_scrolls.Count;
			writer.write_short((Int16)cnt_p);
			for(int i = 0 ; i < cnt_p ; i ++)
			{
				st.net.NetBase.present_entourage_scrolls val = present_scrolls[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Three signed 32-bit values in the order def_buff_num, hp_rate, time.
	/// </summary>
	public class pt_national_war_show_info_d23d : Pt
	{

		public int def_buff_num;
		public int hp_rate;
		public int time;
		public pt_national_war_show_info_d23d():base()
		{
			Id = 53821;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_show_info_d23d();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			def_buff_num = reader.Read_int();
			hp_rate = reader.Read_int();
			time = reader.Read_int();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)def_buff_num);
			writer.write_int((Int32)hp_rate);
			writer.write_int((Int32)time);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Two signed 32-bit values, stat then time. The same pair also opens
	/// pt_national_war_data_d237, in the same order.
	/// </summary>
	public class pt_national_war_start_time_d23f : Pt
	{

		public int stat;
		public int time;
		public pt_national_war_start_time_d23f():base()
		{
			Id = 53823;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_start_time_d23f();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			stat = reader.Read_int();
			time = reader.Read_int();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)stat);
			writer.write_int((Int32)time);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries only a counted list of boss_info entries.
	/// </summary>
	public class pt_national_war_tips_d23e : Pt
	{

		public System.Collections.Generic.List<st.net.NetBase.boss_info> bosslist = new System.Collections.Generic.List<st.net.NetBase.boss_info>();
		public pt_national_war_tips_d23e():base()
		{
			Id = 53822;
		}
		
		public override Pt createNew()
		{
			return new pt_national_war_tips_d23e();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			System.UInt16 cnt_bosslist = reader.Read_ushort();
			bosslist = new System.Collections.Generic.List<st.net.NetBase.boss_info>();
			for(int i=0;i<cnt_bosslist;i++)
			{
				st.net.NetBase.boss_info val = new st.net.NetBase.boss_info();
				val.fromBinary(reader);
				bosslist.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			System.UInt16 cnt_b = (System.UInt16)bosslist.Count;
			writer.write_short((Int16)cnt_b);
			for(int i = 0 ; i < cnt_b ; i ++)
			{
				st.net.NetBase.boss_info val = bosslist[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries one 32-bit code value. Values above Int32.MaxValue reach write_int as negative
	/// numbers with the same bits.
	/// </summary>
	public class pt_net_chg_code_a10b : Pt
	{

		public System.UInt32 code;
		public pt_net_chg_code_a10b():base()
		{
			Id = 41227;
		}
		
		public override Pt createNew()
		{
			return new pt_net_chg_code_a10b();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			code = reader.Read_uint();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)code);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// The string comes first, so where port, uid and key start depends on how many bytes Read_str
	/// consumes for ip.
	/// </summary>
	public class pt_net_info_a105 : Pt
	{

		public System.String ip;
		public System.UInt32 port;
		public System.UInt64 uid;
		public System.UInt32 key;
		public pt_net_info_a105():base()
		{
			Id = 41221;
		}
		
		public override Pt createNew()
		{
			return new pt_net_info_a105();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			ip = reader.Read_str();
			port = reader.Read_uint();
			uid = reader.Read_ulong();
			key = reader.Read_uint();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_str(ip);
			writer.write_int((Int32)port);
			// uid goes through write_long after an Int64 cast, keeping the same 64 bits.
			writer.write_long((Int64)uid);
			writer.write_int((Int32)key);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Twelve 32-bit values in fixed order: etype, then num1 through num11.
	/// </summary>
	public class pt_new_entourage_info_f066 : Pt
	{
		/// <summary>
		/// Holds 0xF066, which is 61542, the same value the constructor stores in Id. As a
		/// compile-time constant it can be read without an instance. No other class here declares
		/// one.
		/// </summary>
		public const int _MsgID = 0xF066;

		public System.UInt32 etype;
		public System.UInt32 num1;
		public System.UInt32 num2;
		public System.UInt32 num3;
		public System.UInt32 num4;
		public System.UInt32 num5;
		public System.UInt32 num6;
		public System.UInt32 num7;
		public System.UInt32 num8;
		public System.UInt32 num9;
		public System.UInt32 num10;
		public System.UInt32 num11;
		public pt_new_entourage_info_f066():base()
		{
			Id = 61542;
		}
		
		public override Pt createNew()
		{
			return new pt_new_entourage_info_f066();
		}
		
		public override void fromBinary(byte[] binary)
		{
			// The reads follow field order exactly. Adding or removing one numbered field shifts
			// every value after it unless toBinary changes the same way.
			reader = new ByteReader(binary);
			etype = reader.Read_uint();
			num1 = reader.Read_uint();
			num2 = reader.Read_uint();
			num3 = reader.Read_uint();
			num4 = reader.Read_uint();
			num5 = reader.Read_uint();
			num6 = reader.Read_uint();
			num7 = reader.Read_uint();
			num8 = reader.Read_uint();
			num9 = reader.Read_uint();
			num10 = reader.Read_uint();
			num11 = reader.Read_uint();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)etype);
			writer.write_int((Int32)num1);
			writer.write_int((Int32)num2);
			writer.write_int((Int32)num3);
			writer.write_int((Int32)num4);
			writer.write_int((Int32)num5);
			writer.write_int((Int32)num6);
			writer.write_int((Int32)num7);
			writer.write_int((Int32)num8);
			writer.write_int((Int32)num9);
			writer.write_int((Int32)num10);
			writer.write_int((Int32)num11);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries one 64-bit status value, read with Read_ulong and written through write_long.
	/// </summary>
	public class pt_niubi_f00c : Pt
	{

		public System.UInt64 status;
		public pt_niubi_f00c():base()
		{
			Id = 61452;
		}
		
		public override Pt createNew()
		{
			return new pt_niubi_f00c();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			status = reader.Read_ulong();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_long((Int64)status);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Five signed 32-bit values in the order off_line_time, off_line_exp, off_line_coin,
	/// off_line_res, off_line_item_num.
	/// </summary>
	public class pt_off_line_exp_d158 : Pt
	{

		public int off_line_time;
		public int off_line_exp;
		public int off_line_coin;
		public int off_line_res;
		public int off_line_item_num;
		public pt_off_line_exp_d158():base()
		{
			Id = 53592;
		}
		
		public override Pt createNew()
		{
			return new pt_off_line_exp_d158();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			off_line_time = reader.Read_int();
			off_line_exp = reader.Read_int();
			off_line_coin = reader.Read_int();
			off_line_res = reader.Read_int();
			off_line_item_num = reader.Read_int();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_int((Int32)off_line_time);
			writer.write_int((Int32)off_line_exp);
			writer.write_int((Int32)off_line_coin);
			writer.write_int((Int32)off_line_res);
			writer.write_int((Int32)off_line_item_num);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Has no fields: the payload is empty, and the message is told apart only by its Id of 53593.
	/// </summary>
	public class pt_off_line_succeed_d159 : Pt
	{

		public pt_off_line_succeed_d159():base()
		{
			Id = 53593;
		}
		
		public override Pt createNew()
		{
			return new pt_off_line_succeed_d159();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries a 64-bit uid followed by one byte.
	/// </summary>
	public class pt_online_status_d17a : Pt
	{

		public System.UInt64 uid;
		/// <summary>
		/// Stored as a byte, not a bool, so any value from 0 to 255 passes through both methods
		/// unchanged.
		/// </summary>
		public System.Byte is_online;
		public pt_online_status_d17a():base()
		{
			Id = 53626;
		}
		
		public override Pt createNew()
		{
			return new pt_online_status_d17a();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			uid = reader.Read_ulong();
			is_online = reader.Read_byte();
		   
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			writer.write_long((Int64)uid);
			writer.write_byte(is_online);
			
			return writer.data;   
		}	   
	}

	/// <summary>
	/// Carries only a counted list of item_list entries. The field and its element type share one
	/// name, and the methods name the type in full to create elements.
	/// </summary>
	public class pt_open_box_get_item_d108 : Pt
	{

		public System.Collections.Generic.List<st.net.NetBase.item_list> item_list = new System.Collections.Generic.List<st.net.NetBase.item_list>();
		public pt_open_box_get_item_d108():base()
		{
			Id = 53512;
		}
		
		public override Pt createNew()
		{
			return new pt_open_box_get_item_d108();
		}
		
		public override void fromBinary(byte[] binary)
		{
			reader = new ByteReader(binary);
			System.UInt16 cnt_item_list = reader.Read_ushort();
			item_list = new System.Collections.Generic.List<st.net.NetBase.item_list>();
			for(int i=0;i<cnt_item_list;i++)
			{
				st.net.NetBase.item_list val = new st.net.NetBase.item_list();
				val.fromBinary(reader);
				item_list.Add(val);
			}
		}
		
		public override byte[] toBinary()
		{
			writer = new ByteWriter();
			// The same 16-bit count rule as the other lists applies: at most 65535 entries go into
			// one message.
			System.UInt16 cnt_i = (System.UInt16)item_list.Count;
			writer.write_short((Int16)cnt_i);
			for(int i = 0 ; i < cnt_i ; i ++)
			{
				st.net.NetBase.item_list val = item_list[i];
				val.toBinary(writer);
			}
			
			return writer.data;   
		}	   
	}



}
