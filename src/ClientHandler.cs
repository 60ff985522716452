/// <summary>
/// Each class here is one network message that inherits from st.net.NetBase.Pt. Its constructor
/// stamps a fixed numeric Id, and createNew hands back a blank instance of the same type.
/// fromBinary rebuilds the public fields from a byte array through a ByteReader, and toBinary
/// writes the same fields, in the same order, through a ByteWriter and returns its data. Lists
/// travel as a ushort count followed by each element, and every element reads from or writes to the
/// shared reader or writer. Because nothing on the wire marks where one field ends and the next
/// begins, the two methods of a class must always list the fields in the same order and with
/// matching read/write calls.
/// </summary>
public class pt_dart_pos_d156 : st.net.NetBase.Pt
{
	public uint pos_x;
	public uint pos_y;
	public uint pos_z;
	/// <summary>
	/// The Id is set in the constructor, so every instance carries it, including the ones createNew
	/// returns.
	/// </summary>
	public pt_dart_pos_d156(){Id = 53590;}
	/// <summary>
	/// Returns a fresh instance with the Id set and all fields at their defaults, so a caller
	/// holding one instance can get blank ones of the same type to fill through fromBinary.
	/// </summary>
	public override st.net.NetBase.Pt createNew() {return new pt_dart_pos_d156();}
	public override void fromBinary(byte[] binary)
	{
		// A new reader over the given bytes is stored in the inherited reader field on each call,
		// so one decode does not depend on any earlier call.
		reader = new st.net.NetBase.ByteReader(binary);
		// The coordinates are read in x, y, z order, which must match the write order in toBinary.
		pos_x = reader.Read_uint();
		pos_y = reader.Read_uint();
		pos_z = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		// A new writer is created for each call, so bytes from an earlier toBinary never carry
		// into this payload.
		writer = new st.net.NetBase.ByteWriter();
		// The uint fields are written with write_int and read back with Read_uint. These two calls
		// must stay paired for every uint field in this file, or decoding shifts onto the wrong
		// bytes.
		writer.write_int(pos_x);
		writer.write_int(pos_y);
		writer.write_int(pos_z);
		// The returned array is the writer's data after all fields have been written.
		return writer.data;
	}
}
public class pt_dart_time_d157 : st.net.NetBase.Pt
{
	public uint dart_time;
	public pt_dart_time_d157(){Id = 53591;}
	public override st.net.NetBase.Pt createNew() {return new pt_dart_time_d157();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// The payload is a single uint, so nothing else has to match in order here.
		dart_time = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(dart_time);
		return writer.data;
	}
}
public class pt_del_mail_d20d : st.net.NetBase.Pt
{
	/// <summary>
	/// The list starts out non-null, so calling toBinary on a freshly constructed message writes a
	/// count of 0 and no elements.
	/// </summary>
	public System.Collections.Generic.List<st.net.NetBase.id_list> mails = new System.Collections.Generic.List<st.net.NetBase.id_list>();
	public pt_del_mail_d20d(){Id = 53773;}
	public override st.net.NetBase.Pt createNew() {return new pt_del_mail_d20d();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// The ushort count comes first and says how many elements follow. Each element then takes
		// its own bytes from the same reader.
		ushort mails_count = reader.Read_ushort();
		// The list is replaced, not appended to, so decoding twice into one instance does not pile
		// up old entries.
		mails = new System.Collections.Generic.List<st.net.NetBase.id_list>();
		for(var i=0; i<mails_count; i++)
		{
			st.net.NetBase.id_list v = new st.net.NetBase.id_list();
			// The element decodes itself from the shared reader and moves it forward, so the next
			// element or field starts right after it.
			v.fromBinary(reader);
			mails.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		// The count is cast to ushort, and the loop uses that same cast value, so the header
		// always matches the number of elements written. With 65537 items, a count of 1 is written
		// and only the first item follows.
		ushort mails_count = (ushort)mails.Count;
		writer.write_short(mails_count);
		for(int i=0; i<mails_count; i++)
		{
			st.net.NetBase.id_list v = mails[i];
			// Each element writes itself into the shared writer, right after the count or the
			// element before it.
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_del_task_d017 : st.net.NetBase.Pt
{
	public uint taskid;
	public uint taskstep;
	public pt_del_task_d017(){Id = 53271;}
	public override st.net.NetBase.Pt createNew() {return new pt_del_task_d017();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		taskid = reader.Read_uint();
		// taskstep follows taskid on the wire, matching the order in toBinary.
		taskstep = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(taskid);
		writer.write_int(taskstep);
		return writer.data;
	}
}
public class pt_delete_usr_a109 : st.net.NetBase.Pt
{
	public ulong uid;
	public pt_delete_usr_a109(){Id = 41225;}
	public override st.net.NetBase.Pt createNew() {return new pt_delete_usr_a109();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// The uid is a ulong, read with Read_ulong and written with write_long, and this pair must
		// stay matched.
		uid = reader.Read_ulong();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_long(uid);
		return writer.data;
	}
}
public class pt_doing_exped_task_d24e : st.net.NetBase.Pt
{
	public System.Collections.Generic.List<st.net.NetBase.expedition_list> datas = new System.Collections.Generic.List<st.net.NetBase.expedition_list>();
	public pt_doing_exped_task_d24e(){Id = 53838;}
	public override st.net.NetBase.Pt createNew() {return new pt_doing_exped_task_d24e();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// Same count-prefixed layout as the mail list above, but the element type is
		// expedition_list, which decodes its own fields.
		ushort datas_count = reader.Read_ushort();
		datas = new System.Collections.Generic.List<st.net.NetBase.expedition_list>();
		for(var i=0; i<datas_count; i++)
		{
			st.net.NetBase.expedition_list v = new st.net.NetBase.expedition_list();
			v.fromBinary(reader);
			datas.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort datas_count = (ushort)datas.Count;
		writer.write_short(datas_count);
		for(int i=0; i<datas_count; i++)
		{
			st.net.NetBase.expedition_list v = datas[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_donation_record_list_d11b : st.net.NetBase.Pt
{
	/// <summary>
	/// Both the field and its element type are named donation_record_list. Inside this class the
	/// element type is always written out in full with the st.net.NetBase prefix.
	/// </summary>
	public System.Collections.Generic.List<st.net.NetBase.donation_record_list> donation_record_list = new System.Collections.Generic.List<st.net.NetBase.donation_record_list>();
	public pt_donation_record_list_d11b(){Id = 53531;}
	public override st.net.NetBase.Pt createNew() {return new pt_donation_record_list_d11b();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// An empty record list arrives as just a count of 0 and leaves this list empty, not null.
		ushort donation_record_list_count = reader.Read_ushort();
		donation_record_list = new System.Collections.Generic.List<st.net.NetBase.donation_record_list>();
		for(var i=0; i<donation_record_list_count; i++)
		{
			st.net.NetBase.donation_record_list v = new st.net.NetBase.donation_record_list();
			v.fromBinary(reader);
			donation_record_list.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort donation_record_list_count = (ushort)donation_record_list.Count;
		writer.write_short(donation_record_list_count);
		for(int i=0; i<donation_record_list_count; i++)
		{
			st.net.NetBase.donation_record_list v = donation_record_list[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_download_reward_f013 : st.net.NetBase.Pt
{
	public ulong id;
	public uint state;
	public pt_download_reward_f013(){Id = 61459;}
	public override st.net.NetBase.Pt createNew() {return new pt_download_reward_f013();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// The payload is a ulong id followed by a uint state. Swapping these reads would misread
		// both, because the two fields have different widths.
		id = reader.Read_ulong();
		state = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_long(id);
		writer.write_int(state);
		return writer.data;
	}
}
public class pt_draw_base_f010 : st.net.NetBase.Pt
{
	public uint item;
	public uint num;
	public pt_draw_base_f010(){Id = 61456;}
	public override st.net.NetBase.Pt createNew() {return new pt_draw_base_f010();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// item is read before num, matching the write order in toBinary.
		item = reader.Read_uint();
		num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(item);
		writer.write_int(num);
		return writer.data;
	}
}
public class pt_draw_d127 : st.net.NetBase.Pt
{
	public System.Collections.Generic.List<st.net.NetBase.draw_item_list> draw_item_list = new System.Collections.Generic.List<st.net.NetBase.draw_item_list>();
	public pt_draw_d127(){Id = 53543;}
	public override st.net.NetBase.Pt createNew() {return new pt_draw_d127();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		ushort draw_item_list_count = reader.Read_ushort();
		draw_item_list = new System.Collections.Generic.List<st.net.NetBase.draw_item_list>();
		// The loop runs as many times as the ushort count allows, so at most 65535 entries can
		// come in one message.
		for(var i=0; i<draw_item_list_count; i++)
		{
			st.net.NetBase.draw_item_list v = new st.net.NetBase.draw_item_list();
			v.fromBinary(reader);
			draw_item_list.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort draw_item_list_count = (ushort)draw_item_list.Count;
		writer.write_short(draw_item_list_count);
		for(int i=0; i<draw_item_list_count; i++)
		{
			st.net.NetBase.draw_item_list v = draw_item_list[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_dress_suit_data_d262 : st.net.NetBase.Pt
{
	/// <summary>
	/// The element type is the same id_list used by the mail-deletion message. Only the Id tells
	/// these two payloads apart.
	/// </summary>
	public System.Collections.Generic.List<st.net.NetBase.id_list> dress_suit_list = new System.Collections.Generic.List<st.net.NetBase.id_list>();
	public pt_dress_suit_data_d262(){Id = 53858;}
	public override st.net.NetBase.Pt createNew() {return new pt_dress_suit_data_d262();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		ushort dress_suit_list_count = reader.Read_ushort();
		dress_suit_list = new System.Collections.Generic.List<st.net.NetBase.id_list>();
		for(var i=0; i<dress_suit_list_count; i++)
		{
			st.net.NetBase.id_list v = new st.net.NetBase.id_list();
			v.fromBinary(reader);
			dress_suit_list.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort dress_suit_list_count = (ushort)dress_suit_list.Count;
		writer.write_short(dress_suit_list_count);
		for(int i=0; i<dress_suit_list_count; i++)
		{
			st.net.NetBase.id_list v = dress_suit_list[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_ele_pearl_info_e212 : st.net.NetBase.Pt
{
	public uint ele1;
	public uint ele2;
	public uint ele3;
	public uint ele4;
	public uint ele5;
	public pt_ele_pearl_info_e212(){Id = 57874;}
	public override st.net.NetBase.Pt createNew() {return new pt_ele_pearl_info_e212();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// The five ele values are read in numeric order, and toBinary writes them in the same
		// order.
		ele1 = reader.Read_uint();
		ele2 = reader.Read_uint();
		ele3 = reader.Read_uint();
		ele4 = reader.Read_uint();
		ele5 = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(ele1);
		writer.write_int(ele2);
		writer.write_int(ele3);
		writer.write_int(ele4);
		writer.write_int(ele5);
		return writer.data;
	}
}
public class pt_entourage_challenge_f069 : st.net.NetBase.Pt
{
	public uint times;
	public uint buy_times;
	public uint refresh_time;
	public System.Collections.Generic.List<st.net.NetBase.entourage_challenge_info> challenge_list = new System.Collections.Generic.List<st.net.NetBase.entourage_challenge_info>();
	public pt_entourage_challenge_f069(){Id = 61545;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_challenge_f069();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// The three uint fields come before the list count, so the scalars lead the wire layout
		// here, ahead of the challenge entries.
		times = reader.Read_uint();
		buy_times = reader.Read_uint();
		refresh_time = reader.Read_uint();
		// The count is read only after the three scalars. A payload that placed it first would be
		// read as the wrong fields.
		ushort challenge_list_count = reader.Read_ushort();
		challenge_list = new System.Collections.Generic.List<st.net.NetBase.entourage_challenge_info>();
		for(var i=0; i<challenge_list_count; i++)
		{
			st.net.NetBase.entourage_challenge_info v = new st.net.NetBase.entourage_challenge_info();
			v.fromBinary(reader);
			challenge_list.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(times);
		writer.write_int(buy_times);
		// refresh_time is the last scalar written before the ushort count of challenge_list.
		writer.write_int(refresh_time);
		ushort challenge_list_count = (ushort)challenge_list.Count;
		writer.write_short(challenge_list_count);
		for(int i=0; i<challenge_list_count; i++)
		{
			st.net.NetBase.entourage_challenge_info v = challenge_list[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_entourage_create_d01f : st.net.NetBase.Pt
{
	/// <summary>
	/// The three uints travel in etype, oid, played_state order in both directions.
	/// </summary>
	public uint etype;
	public uint oid;
	public uint played_state;
	public pt_entourage_create_d01f(){Id = 53279;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_create_d01f();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		etype = reader.Read_uint();
		oid = reader.Read_uint();
		played_state = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(etype);
		writer.write_int(oid);
		writer.write_int(played_state);
		return writer.data;
	}
}
/// <summary>
/// This class has the same field layout as pt_entourage_create_d01f, so the two payloads are told
/// apart only by their Id values.
/// </summary>
public class pt_entourage_create_model_f03a : st.net.NetBase.Pt
{
	/// <summary>
	/// _MsgID holds the same value the constructor gives Id, and being a const it can be read
	/// without creating an instance. The constructor repeats the literal instead of using the
	/// constant, so both must be changed together.
	/// </summary>
	public const int _MsgID = 61498;
	public uint etype;
	public uint oid;
	public uint played_state;
	public pt_entourage_create_model_f03a(){Id = 61498;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_create_model_f03a();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		etype = reader.Read_uint();
		oid = reader.Read_uint();
		played_state = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(etype);
		writer.write_int(oid);
		writer.write_int(played_state);
		return writer.data;
	}
}
public class pt_entourage_debt_exchange_succ_f030 : st.net.NetBase.Pt
{
	public const int _MsgID = 61488;
	/// <summary>
	/// name is read and written as a string with Read_str and write_str, before the uint num.
	/// </summary>
	public string name;
	public uint num;
	public pt_entourage_debt_exchange_succ_f030(){Id = 61488;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_debt_exchange_succ_f030();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// The string comes first, so num is read at whatever position the reader reaches after
		// Read_str finishes.
		name = reader.Read_str();
		num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_str(name);
		writer.write_int(num);
		return writer.data;
	}
}
public class pt_entourage_die_f023 : st.net.NetBase.Pt
{
	public System.Collections.Generic.List<st.net.NetBase.dead_entourage_list> dead_entourage_list = new System.Collections.Generic.List<st.net.NetBase.dead_entourage_list>();
	public pt_entourage_die_f023(){Id = 61475;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_die_f023();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		ushort dead_entourage_list_count = reader.Read_ushort();
		dead_entourage_list = new System.Collections.Generic.List<st.net.NetBase.dead_entourage_list>();
		for(var i=0; i<dead_entourage_list_count; i++)
		{
			st.net.NetBase.dead_entourage_list v = new st.net.NetBase.dead_entourage_list();
			v.fromBinary(reader);
			dead_entourage_list.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort dead_entourage_list_count = (ushort)dead_entourage_list.Count;
		writer.write_short(dead_entourage_list_count);
		for(int i=0; i<dead_entourage_list_count; i++)
		{
			st.net.NetBase.dead_entourage_list v = dead_entourage_list[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
/// <summary>
/// The list layout matches pt_entourage_die_f023 exactly. Only the Id and the _MsgID constant
/// differ.
/// </summary>
public class pt_entourage_die_new_f038 : st.net.NetBase.Pt
{
	public const int _MsgID = 61496;
	public System.Collections.Generic.List<st.net.NetBase.dead_entourage_list> dead_entourage_list = new System.Collections.Generic.List<st.net.NetBase.dead_entourage_list>();
	public pt_entourage_die_new_f038(){Id = 61496;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_die_new_f038();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		ushort dead_entourage_list_count = reader.Read_ushort();
		dead_entourage_list = new System.Collections.Generic.List<st.net.NetBase.dead_entourage_list>();
		for(var i=0; i<dead_entourage_list_count; i++)
		{
			st.net.NetBase.dead_entourage_list v = new st.net.NetBase.dead_entourage_list();
			v.fromBinary(reader);
			dead_entourage_list.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort dead_entourage_list_count = (ushort)dead_entourage_list.Count;
		writer.write_short(dead_entourage_list_count);
		for(int i=0; i<dead_entourage_list_count; i++)
		{
			st.net.NetBase.dead_entourage_list v = dead_entourage_list[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_entourage_expedition_reward_d256 : st.net.NetBase.Pt
{
	/// <summary>
	/// The fields are declared with en_exp and item_ex first, but the wire order is en_list,
	/// en_exp, items, item_ex. The declaration order does not decide the layout; fromBinary and
	/// toBinary do.
	/// </summary>
	public int en_exp;
	public int item_ex;
	public System.Collections.Generic.List<st.net.NetBase.id_list> en_list = new System.Collections.Generic.List<st.net.NetBase.id_list>();
	public System.Collections.Generic.List<st.net.NetBase.item_list> items = new System.Collections.Generic.List<st.net.NetBase.item_list>();
	public pt_entourage_expedition_reward_d256(){Id = 53846;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_expedition_reward_d256();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		ushort en_list_count = reader.Read_ushort();
		en_list = new System.Collections.Generic.List<st.net.NetBase.id_list>();
		for(var i=0; i<en_list_count; i++)
		{
			st.net.NetBase.id_list v = new st.net.NetBase.id_list();
			v.fromBinary(reader);
			en_list.Add(v);
		}
		// en_exp sits between the two lists, so it is read only after every en_list element has
		// taken its bytes.
		en_exp = reader.Read_int();
		// The second list has its own ushort count, read right after en_exp.
		ushort items_count = reader.Read_ushort();
		items = new System.Collections.Generic.List<st.net.NetBase.item_list>();
		for(var i=0; i<items_count; i++)
		{
			st.net.NetBase.item_list v = new st.net.NetBase.item_list();
			v.fromBinary(reader);
			items.Add(v);
		}
		// item_ex is the last field, after all the item_list elements.
		item_ex = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort en_list_count = (ushort)en_list.Count;
		writer.write_short(en_list_count);
		for(int i=0; i<en_list_count; i++)
		{
			st.net.NetBase.id_list v = en_list[i];
			v.toBinary(writer);
		}
		// en_exp is written with write_int to match Read_int on decode. These are signed int
		// fields, unlike the uint fields elsewhere in this file.
		writer.write_int(en_exp);
		ushort items_count = (ushort)items.Count;
		writer.write_short(items_count);
		for(int i=0; i<items_count; i++)
		{
			st.net.NetBase.item_list v = items[i];
			v.toBinary(writer);
		}
		// Writing item_ex last matches where fromBinary reads it.
		writer.write_int(item_ex);
		return writer.data;
	}
}
public class pt_entourage_fetter_info_d14c : st.net.NetBase.Pt
{
	/// <summary>
	/// The element type entourage_fetter_info is also used as the fourth list in
	/// pt_entourage_info_new_f036, so one layout change to it affects both messages.
	/// </summary>
	public System.Collections.Generic.List<st.net.NetBase.entourage_fetter_info> entourage_fetter_info = new System.Collections.Generic.List<st.net.NetBase.entourage_fetter_info>();
	public pt_entourage_fetter_info_d14c(){Id = 53580;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_fetter_info_d14c();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		ushort entourage_fetter_info_count = reader.Read_ushort();
		entourage_fetter_info = new System.Collections.Generic.List<st.net.NetBase.entourage_fetter_info>();
		for(var i=0; i<entourage_fetter_info_count; i++)
		{
			st.net.NetBase.entourage_fetter_info v = new st.net.NetBase.entourage_fetter_info();
			v.fromBinary(reader);
			entourage_fetter_info.Add(v);
		}
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		ushort entourage_fetter_info_count = (ushort)entourage_fetter_info.Count;
		writer.write_short(entourage_fetter_info_count);
		for(int i=0; i<entourage_fetter_info_count; i++)
		{
			st.net.NetBase.entourage_fetter_info v = entourage_fetter_info[i];
			v.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_entourage_info_new_f036 : st.net.NetBase.Pt
{
	public const int _MsgID = 61494;
	public uint eType;
	public uint fighting;
	public uint lev;
	public uint exp;
	public uint hp;
	public uint itemType;
	public uint itemVal;
	public uint eStar;
	public uint fightType;
	public uint settle_type;
	/// <summary>
	/// is_alive and send_type are declared with the other scalars, but on the wire they come after
	/// all four lists.
	/// </summary>
	public uint is_alive;
	public uint send_type;
	public System.Collections.Generic.List<st.net.NetBase.skill_list> skill_list = new System.Collections.Generic.List<st.net.NetBase.skill_list>();
	public System.Collections.Generic.List<st.net.NetBase.property_list> property_list = new System.Collections.Generic.List<st.net.NetBase.property_list>();
	public System.Collections.Generic.List<st.net.NetBase.entourage_rune_list> rune_list = new System.Collections.Generic.List<st.net.NetBase.entourage_rune_list>();
	public System.Collections.Generic.List<st.net.NetBase.entourage_fetter_info> entourage_fetter_info = new System.Collections.Generic.List<st.net.NetBase.entourage_fetter_info>();
	public pt_entourage_info_new_f036(){Id = 61494;}
	public override st.net.NetBase.Pt createNew() {return new pt_entourage_info_new_f036();}
	public override void fromBinary(byte[] binary)
	{
		reader = new st.net.NetBase.ByteReader(binary);
		// Ten uint fields are read in a fixed order before any list. Adding a scalar means
		// inserting it at the same position in both methods.
		eType = reader.Read_uint();
		fighting = reader.Read_uint();
		lev = reader.Read_uint();
		exp = reader.Read_uint();
		hp = reader.Read_uint();
		itemType = reader.Read_uint();
		itemVal = reader.Read_uint();
		eStar = reader.Read_uint();
		fightType = reader.Read_uint();
		settle_type = reader.Read_uint();
		// The four lists come one after another, each with its own ushort count, in the order
		// skill, property, rune, fetter.
		ushort skill_list_count = reader.Read_ushort();
		skill_list = new System.Collections.Generic.List<st.net.NetBase.skill_list>();
		for(var i=0; i<skill_list_count; i++)
		{
			st.net.NetBase.skill_list v = new st.net.NetBase.skill_list();
			v.fromBinary(reader);
			skill_list.Add(v);
		}
		ushort property_list_count = reader.Read_ushort();
		property_list = new System.Collections.Generic.List<st.net.NetBase.property_list>();
		for(var i=0; i<property_list_count; i++)
		{
			st.net.NetBase.property_list v = new st.net.NetBase.property_list();
			v.fromBinary(reader);
			property_list.Add(v);
		}
		// rune_list uses the element type entourage_rune_list, even though the field name has no
		// entourage prefix.
		ushort rune_list_count = reader.Read_ushort();
		rune_list = new System.Collections.Generic.List<st.net.NetBase.entourage_rune_list>();
		for(var i=0; i<rune_list_count; i++)
		{
			st.net.NetBase.entourage_rune_list v = new st.net.NetBase.entourage_rune_list();
			v.fromBinary(reader);
			rune_list.Add(v);
		}
		ushort entourage_fetter_info_count = reader.Read_ushort();
		entourage_fetter_info = new System.Collections.Generic.List<st.net.NetBase.entourage_fetter_info>();
		for(var i=0; i<entourage_fetter_info_count; i++)
		{
			st.net.NetBase.entourage_fetter_info v = new st.net.NetBase.entourage_fetter_info();
			v.fromBinary(reader);
			entourage_fetter_info.Add(v);
		}
		// These last two uints are read only after the fetter list has taken all its bytes. Any
		// miscount in the lists before them would shift these values.
		is_alive = reader.Read_uint();
		send_type = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(eType);
		writer.write_int(fighting);
		writer.write_int(lev);
		writer.write_int(exp);
		writer.write_int(hp);
		writer.write_int(itemType);
		writer.write_int(itemVal);
		writer.write_int(eStar);
		writer.write_int(fightType);
		writer.write_int(settle_type);
		// Each list count is taken from the current list and cast to ushort just before that list
		// is written, so each count matches the elements that follow it.
		ushort skill_list_count = (ushort)skill_list.Count;
		writer.write_short(skill_list_count);
		for(int i=0; i<skill_list_count; i++)
		{
			st.net.NetBase.skill_list v = skill_list[i];
			v.toBinary(writer);
		}
		ushort property_list_count = (ushort)property_list.Count;
		writer.write_short(property_list_count);
		for(int i=0; i<property_list_count; i++)
		{
			st.net.NetBase.property_list v = property_list[i];
			v.toBinary(writer);
		}
		ushort rune_list_count = (ushort)rune_list.Count;
		writer.write_short(rune_list_count);
		for(int i=0; i<rune_list_count; i++)
		{
			st.net.NetBase.entourage_rune_list v = rune_list[i];
			v.toBinary(writer);
		}
		ushort entourage_fetter_info_count = (ushort)entourage_fetter_info.Count;
		writer.write_short(entourage_fetter_info_count);
		for(int i=0; i<entourage_fetter_info_count; i++)
		{
			st.net.NetBase.entourage_fetter_info v = entourage_fetter_info[i];
			v.toBinary(writer);
		}
		// Writing is_alive and send_type after the fetter list mirrors the position where
		// fromBinary reads them.
		writer.write_int(is_alive);
		writer.write_int(send_type);
		return writer.data;
	}
}
