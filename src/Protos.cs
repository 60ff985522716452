/*
 * Defines network messages that each derive from Pt, set their numeric Id in the constructor, and
 * convert their public fields to and from bytes. fromBinary wraps the incoming buffer in a new
 * ByteReader held in the inherited reader field and fills the fields in declaration order.
 * toBinary builds a new ByteWriter in the inherited writer field, writes the same fields in the
 * same order, and returns its data. A list goes out as a ushort count followed by its items, and
 * each nested item reads or writes itself on the shared reader or writer. The encoding carries no
 * field markers, so each read sequence must mirror its write sequence exactly.
 */
using System.Collections.Generic;
using UnityEngine;
using st;
using st.net;
using st.net.NetBase;

/// <summary>
/// Carries one list of entourage_list_new entries. _MsgID and the Id set in the constructor hold
/// the same number, so a change to one needs the same change to the other.
/// </summary>
public class pt_entourage_list_new_f035 : Pt {
    public const int _MsgID = 61493;
    public List<entourage_list_new> entourage_list = new List<entourage_list_new>();

    public pt_entourage_list_new_f035() {
        Id = 61493;
    }
    /// <summary>
    /// Returns a blank instance of the same concrete type, so code that holds only a Pt can get
    /// another message with the same Id and an empty list.
    /// </summary>
    public override Pt createNew()
    {
        return new pt_entourage_list_new_f035();
    }
    public override void fromBinary(byte[] binary)
    {
        // A new reader is built on every call, so decoding always starts at the beginning of the
        // given buffer and nothing carries over from an earlier decode.
        reader = new ByteReader(binary);
        // The count comes first in the buffer. With a count of 0 the loop is skipped and the
        // message ends up with an empty list.
        ushort entourage_list_Length = reader.Read_ushort();
        // The list is replaced rather than appended to. Decoding twice into one instance keeps
        // only the latest entries, and a caller still holding the old list reference keeps the old
        // entries.
        entourage_list = new List<entourage_list_new>();
        for(int i = 0; i < entourage_list_Length; ++i){
            entourage_list_new obj1 = new entourage_list_new();
            // Each entry reads its own fields from the shared reader, and the next entry starts
            // where this one stopped. The layout of an entry is set by entourage_list_new, not
            // here.
            obj1.fromBinary(reader);
            entourage_list.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        // A new writer per call means each returned array holds only this message's fields,
        // however many times toBinary runs.
        writer = new ByteWriter();
        // In C#'s default unchecked context this cast keeps only the low 16 bits, so the wire
        // format allows at most 65535 entries. The loop bound uses the cast value, so the items
        // written always match the count written. For example, 65537 entries give a count of 1,
        // and only the first entry is written.
        ushort entourage_list_Length = (ushort)entourage_list.Count;
        // The ushort count pairs with Read_ushort in fromBinary. Changing the width on one side
        // alone would shift every byte after it.
        writer.write_short(entourage_list_Length);
        for(int i = 0; i < entourage_list_Length; ++i){
            entourage_list_new obj1 = entourage_list[i];
            // Entries write themselves into the shared writer in list order, which is the order
            // fromBinary rebuilds them in.
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Uses the same one-list layout with entourage_mastery_info entries. It has no _MsgID constant, so
/// its number is available only through the Id the constructor sets.
/// </summary>
public class pt_entourage_mastery_grow_d199 : Pt {
    public List<entourage_mastery_info> entourage_mastery_info = new List<entourage_mastery_info>();

    public pt_entourage_mastery_grow_d199() {
        Id = 53657;
    }
    public override Pt createNew()
    {
        return new pt_entourage_mastery_grow_d199();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort entourage_mastery_info_Length = reader.Read_ushort();
        // The field and its element type are both named entourage_mastery_info. C# resolves the
        // name inside the generic argument and after new as the type, and elsewhere as the field.
        entourage_mastery_info = new List<entourage_mastery_info>();
        for(int i = 0; i < entourage_mastery_info_Length; ++i){
            entourage_mastery_info obj1 = new entourage_mastery_info();
            obj1.fromBinary(reader);
            entourage_mastery_info.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Same 65535-entry limit as the other list counts, because the cast value is both written
        // and used as the loop bound.
        ushort entourage_mastery_info_Length = (ushort)entourage_mastery_info.Count;
        writer.write_short(entourage_mastery_info_Length);
        for(int i = 0; i < entourage_mastery_info_Length; ++i){
            entourage_mastery_info obj1 = entourage_mastery_info[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Uses the one-list layout with property_list elements, the same element type that
/// pt_entourage_rune_info_f027 carries after its four leading ints.
/// </summary>
public class pt_entourage_property_f033 : Pt {
    public const int _MsgID = 61491;
    public List<property_list> property_list = new List<property_list>();

    public pt_entourage_property_f033() {
        Id = 61491;
    }
    public override Pt createNew()
    {
        return new pt_entourage_property_f033();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort property_list_Length = reader.Read_ushort();
        // Replacing the list means the decoded message reflects only this buffer, even if the
        // instance was filled before.
        property_list = new List<property_list>();
        for(int i = 0; i < property_list_Length; ++i){
            property_list obj1 = new property_list();
            obj1.fromBinary(reader);
            property_list.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort property_list_Length = (ushort)property_list.Count;
        writer.write_short(property_list_Length);
        for(int i = 0; i < property_list_Length; ++i){
            property_list obj1 = property_list[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// The whole payload is the single uint etype. pt_entourage_revive_new_f039 has an identical body,
/// so only the Id tells the two apart.
/// </summary>
public class pt_entourage_revive_f024 : Pt {
    public uint etype;

    public pt_entourage_revive_f024() {
        Id = 61476;
    }
    public override Pt createNew()
    {
        return new pt_entourage_revive_f024();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // No count or other field follows. Any extra bytes in the buffer are left unread, because
        // nothing here checks for them.
        etype = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // write_int is given the uint etype and mirrors Read_uint in fromBinary. The bytes
        // produced depend on ByteWriter.
        writer.write_int(etype);
        return writer.data;
    }

}


/// <summary>
/// Has the same single-uint body as pt_entourage_revive_f024, but here a _MsgID constant also
/// mirrors the Id.
/// </summary>
public class pt_entourage_revive_new_f039 : Pt {
    public const int _MsgID = 61497;
    public uint etype;

    public pt_entourage_revive_new_f039() {
        Id = 61497;
    }
    public override Pt createNew()
    {
        return new pt_entourage_revive_new_f039();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        etype = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(etype);
        return writer.data;
    }

}


/// <summary>
/// The four int fields come before the list in a fixed order: etype, can_have, lev, step. A reader
/// that skipped one would take the next field's bytes as its value.
/// </summary>
public class pt_entourage_rune_info_f027 : Pt {
    public int    etype;
    public int    can_have;
    public int    lev;
    public int    step;
    public List<property_list> property_list = new List<property_list>();

    public pt_entourage_rune_info_f027() {
        Id = 61479;
    }
    public override Pt createNew()
    {
        return new pt_entourage_rune_info_f027();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        etype = reader.Read_int();
        can_have = reader.Read_int();
        lev = reader.Read_int();
        step = reader.Read_int();
        // The property count is read only after the four ints. A buffer with the count placed
        // earlier would have it consumed as etype.
        ushort property_list_Length = reader.Read_ushort();
        property_list = new List<property_list>();
        for(int i = 0; i < property_list_Length; ++i){
            property_list obj1 = new property_list();
            obj1.fromBinary(reader);
            property_list.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(etype);
        writer.write_int(can_have);
        writer.write_int(lev);
        writer.write_int(step);
        // The ushort cast limits the property list to 65535 entries, as with every list in this
        // file.
        ushort property_list_Length = (ushort)property_list.Count;
        writer.write_short(property_list_Length);
        for(int i = 0; i < property_list_Length; ++i){
            property_list obj1 = property_list[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Two lists follow each other, each with its own count. The second count is found only after every
/// entourage_soul_link entry has consumed exactly its own bytes. An entry that reads too few or too
/// many bytes shifts all_unlinked_id.
/// </summary>
public class pt_entourage_soul_link_d14d : Pt {
    public List<entourage_soul_link> entourage_soul_link = new List<entourage_soul_link>();
    public List<uint> all_unlinked_id = new List<uint>();

    public pt_entourage_soul_link_d14d() {
        Id = 53581;
    }
    public override Pt createNew()
    {
        return new pt_entourage_soul_link_d14d();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort entourage_soul_link_Length = reader.Read_ushort();
        entourage_soul_link = new List<entourage_soul_link>();
        for(int i = 0; i < entourage_soul_link_Length; ++i){
            entourage_soul_link obj1 = new entourage_soul_link();
            obj1.fromBinary(reader);
            entourage_soul_link.Add(obj1);
        }
        // This second count is separate from the first. An empty soul-link list still leaves this
        // count in the buffer right after the first count.
        ushort all_unlinked_id_Length = reader.Read_ushort();
        all_unlinked_id = new List<uint>();
        for(int i = 0; i < all_unlinked_id_Length; ++i){
            // Plain uint ids are read inline, one Read_uint each, rather than through an element
            // type with its own fromBinary.
            uint val1 = reader.Read_uint();
            all_unlinked_id.Add(val1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort entourage_soul_link_Length = (ushort)entourage_soul_link.Count;
        writer.write_short(entourage_soul_link_Length);
        for(int i = 0; i < entourage_soul_link_Length; ++i){
            entourage_soul_link obj1 = entourage_soul_link[i];
            obj1.toBinary(writer);
        }
        // The id list is counted and bounded independently of the soul-link list. Either one can
        // be empty while the other has entries.
        ushort all_unlinked_id_Length = (ushort)all_unlinked_id.Count;
        writer.write_short(all_unlinked_id_Length);
        for(int i = 0; i < all_unlinked_id_Length; ++i){
            uint val1 = all_unlinked_id[i];
            // Each id goes through write_int, matching the Read_uint used in fromBinary.
            writer.write_int(val1);
        }
        return writer.data;
    }

}


/// <summary>
/// Carries a ulong uid followed by a uint star. The two fields have different C# types, so swapping
/// their order changes the layout and not just the names.
/// </summary>
public class pt_entourage_star_d167 : Pt {
    public ulong uid;
    public uint  star;

    public pt_entourage_star_d167() {
        Id = 53607;
    }
    public override Pt createNew()
    {
        return new pt_entourage_star_d167();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Read_ulong pairs with write_long in toBinary. The uid must come first, because star is
        // read from whatever bytes follow it.
        uid = reader.Read_ulong();
        star = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        writer.write_int(star);
        return writer.data;
    }

}


/// <summary>
/// Unlike most classes here, the field name entourage_star_rewards_list differs from its element
/// type entourage_star_rewards.
/// </summary>
public class pt_entourage_star_rewards_d16a : Pt {
    public List<entourage_star_rewards> entourage_star_rewards_list = new List<entourage_star_rewards>();

    public pt_entourage_star_rewards_d16a() {
        Id = 53610;
    }
    public override Pt createNew()
    {
        return new pt_entourage_star_rewards_d16a();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort entourage_star_rewards_list_Length = reader.Read_ushort();
        entourage_star_rewards_list = new List<entourage_star_rewards>();
        for(int i = 0; i < entourage_star_rewards_list_Length; ++i){
            entourage_star_rewards obj1 = new entourage_star_rewards();
            obj1.fromBinary(reader);
            entourage_star_rewards_list.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // The count is derived from the current list each time toBinary runs, so adding entries
        // after one encode changes the next result.
        ushort entourage_star_rewards_list_Length = (ushort)entourage_star_rewards_list.Count;
        writer.write_short(entourage_star_rewards_list_Length);
        for(int i = 0; i < entourage_star_rewards_list_Length; ++i){
            entourage_star_rewards obj1 = entourage_star_rewards_list[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Uses the one-list layout for get_success_list entries. The field and its element type share a
/// name, and C# resolves that name by position as with the other same-named lists.
/// </summary>
public class pt_entourage_succeed_d118 : Pt {
    public List<get_success_list> get_success_list = new List<get_success_list>();

    public pt_entourage_succeed_d118() {
        Id = 53528;
    }
    public override Pt createNew()
    {
        return new pt_entourage_succeed_d118();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort get_success_list_Length = reader.Read_ushort();
        get_success_list = new List<get_success_list>();
        for(int i = 0; i < get_success_list_Length; ++i){
            get_success_list obj1 = new get_success_list();
            obj1.fromBinary(reader);
            get_success_list.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort get_success_list_Length = (ushort)get_success_list.Count;
        writer.write_short(get_success_list_Length);
        for(int i = 0; i < get_success_list_Length; ++i){
            get_success_list obj1 = get_success_list[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// The body is two uints, success_action then success_data, read and written in that order. _MsgID
/// duplicates the Id set below.
/// </summary>
public class pt_entourage_succeed_new_f037 : Pt {
    public const int _MsgID = 61495;
    public uint success_action;
    public uint success_data;

    public pt_entourage_succeed_new_f037() {
        Id = 61495;
    }
    public override Pt createNew()
    {
        return new pt_entourage_succeed_new_f037();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        success_action = reader.Read_uint();
        success_data = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(success_action);
        writer.write_int(success_data);
        return writer.data;
    }

}


/// <summary>
/// The payload is sort then id. The lowercase field id is separate from the inherited Id that the
/// constructor sets, and only the field travels in the body.
/// </summary>
public class pt_equip_and_entourage_succeed_d16c : Pt {
    public uint sort;
    public uint id;

    public pt_equip_and_entourage_succeed_d16c() {
        Id = 53612;
    }
    public override Pt createNew()
    {
        return new pt_equip_and_entourage_succeed_d16c();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // sort is read before id. Exchanging the two reads would swap their values without any
        // error.
        sort = reader.Read_uint();
        id = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(sort);
        writer.write_int(id);
        return writer.data;
    }

}


/// <summary>
/// Uses the one-list layout with equip_rewards_list elements. The field name and element type
/// match, so the name means the type only where a type is expected.
/// </summary>
public class pt_equip_rewards_d16b : Pt {
    public List<equip_rewards_list> equip_rewards_list = new List<equip_rewards_list>();

    public pt_equip_rewards_d16b() {
        Id = 53611;
    }
    public override Pt createNew()
    {
        return new pt_equip_rewards_d16b();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort equip_rewards_list_Length = reader.Read_ushort();
        equip_rewards_list = new List<equip_rewards_list>();
        for(int i = 0; i < equip_rewards_list_Length; ++i){
            equip_rewards_list obj1 = new equip_rewards_list();
            obj1.fromBinary(reader);
            equip_rewards_list.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort equip_rewards_list_Length = (ushort)equip_rewards_list.Count;
        writer.write_short(equip_rewards_list_Length);
        for(int i = 0; i < equip_rewards_list_Length; ++i){
            equip_rewards_list obj1 = equip_rewards_list[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// The body starts with a signed int error code, followed by a counted list of normal_info entries
/// held in msg.
/// </summary>
public class pt_error_info_d001 : Pt {
    public int error;
    public List<normal_info> msg = new List<normal_info>();

    public pt_error_info_d001() {
        Id = 53249;
    }
    public override Pt createNew()
    {
        return new pt_error_info_d001();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The error code is read before the list count. An empty msg list still needs its zero
        // count to follow the code.
        error = reader.Read_int();
        ushort msg_Length = reader.Read_ushort();
        msg = new List<normal_info>();
        for(int i = 0; i < msg_Length; ++i){
            normal_info obj1 = new normal_info();
            obj1.fromBinary(reader);
            msg.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(error);
        ushort msg_Length = (ushort)msg.Count;
        writer.write_short(msg_Length);
        for(int i = 0; i < msg_Length; ++i){
            normal_info obj1 = msg[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Three uints, startTime, endTime and type, come before the exchange list. Their meaning is left
/// to the code that uses this message.
/// </summary>
public class pt_exchange_info_d30a : Pt {
    public uint startTime;
    public uint endTime;
    public uint type;
    public List<exchange_des> exchanges = new List<exchange_des>();

    public pt_exchange_info_d30a() {
        Id = 54026;
    }
    public override Pt createNew()
    {
        return new pt_exchange_info_d30a();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        startTime = reader.Read_uint();
        endTime = reader.Read_uint();
        type = reader.Read_uint();
        // The exchange count sits after the three uints, so all three must be read first for the
        // count to line up.
        ushort exchanges_Length = reader.Read_ushort();
        exchanges = new List<exchange_des>();
        for(int i = 0; i < exchanges_Length; ++i){
            exchange_des obj1 = new exchange_des();
            obj1.fromBinary(reader);
            exchanges.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(startTime);
        writer.write_int(endTime);
        writer.write_int(type);
        ushort exchanges_Length = (ushort)exchanges.Count;
        writer.write_short(exchanges_Length);
        for(int i = 0; i < exchanges_Length; ++i){
            exchange_des obj1 = exchanges[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Has no fields. Only the Id carries meaning.
/// </summary>
public class pt_exit_queue_a10e : Pt {

    public pt_exit_queue_a10e() {
        Id = 41230;
    }
    public override Pt createNew()
    {
        return new pt_exit_queue_a10e();
    }
    public override void fromBinary(byte[] binary)
    {
        // A reader is created but nothing is read, so the contents of any buffer passed in are
        // ignored.
        reader = new ByteReader(binary);
    }
    public override byte[] toBinary()
    {
        // Returns the data of a writer that has had nothing written to it, so the body holds no
        // fields.
        writer = new ByteWriter();
        return writer.data;
    }

}


/// <summary>
/// The uint field named count is separate from the ushort length written for datas. Each travels as
/// its own value, count first.
/// </summary>
public class pt_exped_task_d24f : Pt {
    public uint count;
    public uint reflush_times;
    public List<id_list> datas = new List<id_list>();

    public pt_exped_task_d24f() {
        Id = 53839;
    }
    public override Pt createNew()
    {
        return new pt_exped_task_d24f();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The uint field count, and reflush_times after it, are read before the datas length. They
        // do not control how many id_list entries are decoded.
        count = reader.Read_uint();
        reflush_times = reader.Read_uint();
        // This ushort, not the count field, decides how many id_list entries the loop decodes.
        ushort datas_Length = reader.Read_ushort();
        datas = new List<id_list>();
        for(int i = 0; i < datas_Length; ++i){
            id_list obj1 = new id_list();
            obj1.fromBinary(reader);
            datas.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(count);
        writer.write_int(reflush_times);
        ushort datas_Length = (ushort)datas.Count;
        writer.write_short(datas_Length);
        for(int i = 0; i < datas_Length; ++i){
            id_list obj1 = datas[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// A signed int action comes first, followed by a counted list of exped_entourage_list entries in
/// datas.
/// </summary>
public class pt_expedition_request_d251 : Pt {
    public int action;
    public List<exped_entourage_list> datas = new List<exped_entourage_list>();

    public pt_expedition_request_d251() {
        Id = 53841;
    }
    public override Pt createNew()
    {
        return new pt_expedition_request_d251();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // action is read as a signed int and written with write_int, so negative values keep their
        // sign as far as ByteReader and ByteWriter preserve it.
        action = reader.Read_int();
        ushort datas_Length = reader.Read_ushort();
        datas = new List<exped_entourage_list>();
        for(int i = 0; i < datas_Length; ++i){
            exped_entourage_list obj1 = new exped_entourage_list();
            obj1.fromBinary(reader);
            datas.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(action);
        ushort datas_Length = (ushort)datas.Count;
        writer.write_short(datas_Length);
        for(int i = 0; i < datas_Length; ++i){
            exped_entourage_list obj1 = datas[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Two lists are sent back to back: gift info first, then ranklist. The ranklist count is read only
/// after all gift-info entries.
/// </summary>
public class pt_extreme_luxury_gift_d406 : Pt {
    public List<extreme_luxury_gift_info> extreme_luxury_gift_info = new List<extreme_luxury_gift_info>();
    public List<extreme_ranklist> extreme_ranklist = new List<extreme_ranklist>();

    public pt_extreme_luxury_gift_d406() {
        Id = 54278;
    }
    public override Pt createNew()
    {
        return new pt_extreme_luxury_gift_d406();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort extreme_luxury_gift_info_Length = reader.Read_ushort();
        extreme_luxury_gift_info = new List<extreme_luxury_gift_info>();
        for(int i = 0; i < extreme_luxury_gift_info_Length; ++i){
            extreme_luxury_gift_info obj1 = new extreme_luxury_gift_info();
            obj1.fromBinary(reader);
            extreme_luxury_gift_info.Add(obj1);
        }
        // If the gift-info entries consume the wrong number of bytes, this count is read from the
        // wrong place, and every ranklist entry after it is affected.
        ushort extreme_ranklist_Length = reader.Read_ushort();
        extreme_ranklist = new List<extreme_ranklist>();
        for(int i = 0; i < extreme_ranklist_Length; ++i){
            extreme_ranklist obj2 = new extreme_ranklist();
            obj2.fromBinary(reader);
            extreme_ranklist.Add(obj2);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort extreme_luxury_gift_info_Length = (ushort)extreme_luxury_gift_info.Count;
        writer.write_short(extreme_luxury_gift_info_Length);
        for(int i = 0; i < extreme_luxury_gift_info_Length; ++i){
            extreme_luxury_gift_info obj1 = extreme_luxury_gift_info[i];
            obj1.toBinary(writer);
        }
        // The ranklist count is written only after all gift-info entries, matching the read order
        // in fromBinary.
        ushort extreme_ranklist_Length = (ushort)extreme_ranklist.Count;
        writer.write_short(extreme_ranklist_Length);
        for(int i = 0; i < extreme_ranklist_Length; ++i){
            extreme_ranklist obj2 = extreme_ranklist[i];
            obj2.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// The body is taskid then taskstep, both uints. pt_finish_task_response_d019 uses the same layout
/// under Id 53273.
/// </summary>
public class pt_finish_task_d016 : Pt {
    public uint taskid;
    public uint taskstep;

    public pt_finish_task_d016() {
        Id = 53270;
    }
    public override Pt createNew()
    {
        return new pt_finish_task_d016();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        taskid = reader.Read_uint();
        taskstep = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(taskid);
        writer.write_int(taskstep);
        return writer.data;
    }

}


/// <summary>
/// Has the same two-uint layout as pt_finish_task_d016, so only the Id distinguishes the two
/// messages.
/// </summary>
public class pt_finish_task_response_d019 : Pt {
    public uint taskid;
    public uint taskstep;

    public pt_finish_task_response_d019() {
        Id = 53273;
    }
    public override Pt createNew()
    {
        return new pt_finish_task_response_d019();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        taskid = reader.Read_uint();
        taskstep = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(taskid);
        writer.write_int(taskstep);
        return writer.data;
    }

}


/// <summary>
/// A uint recharge_succeed_id comes before a counted list of item_list rewards.
/// </summary>
public class pt_first_extend_recharge_d151 : Pt {
    public uint recharge_succeed_id;
    public List<item_list> rewards = new List<item_list>();

    public pt_first_extend_recharge_d151() {
        Id = 53585;
    }
    public override Pt createNew()
    {
        return new pt_first_extend_recharge_d151();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The id is read before the rewards count. An empty rewards list still needs its zero
        // count after the id.
        recharge_succeed_id = reader.Read_uint();
        ushort rewards_Length = reader.Read_ushort();
        rewards = new List<item_list>();
        for(int i = 0; i < rewards_Length; ++i){
            item_list obj1 = new item_list();
            obj1.fromBinary(reader);
            rewards.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(recharge_succeed_id);
        ushort rewards_Length = (ushort)rewards.Count;
        writer.write_short(rewards_Length);
        for(int i = 0; i < rewards_Length; ++i){
            item_list obj1 = rewards[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// Four signed ints make up the whole body, and no list follows. Both directions use the order
/// recharge_time, recharge_draw_id, recharge_draw_money, recharge_draw_state.
/// </summary>
public class pt_first_recharge_d14b : Pt {
    public int recharge_time;
    public int recharge_draw_id;
    public int recharge_draw_money;
    public int recharge_draw_state;

    public pt_first_recharge_d14b() {
        Id = 53579;
    }
    public override Pt createNew()
    {
        return new pt_first_recharge_d14b();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        recharge_time = reader.Read_int();
        recharge_draw_id = reader.Read_int();
        recharge_draw_money = reader.Read_int();
        recharge_draw_state = reader.Read_int();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(recharge_time);
        writer.write_int(recharge_draw_id);
        writer.write_int(recharge_draw_money);
        writer.write_int(recharge_draw_state);
        return writer.data;
    }

}


/// <summary>
/// The wire order is flag_count1, flag_count3, flag_count2. This follows the field declarations,
/// not the numeric suffixes.
/// </summary>
public class pt_flag_count_d305 : Pt {
    public int    flag_count1;
    public int    flag_count3;
    public int    flag_count2;

    public pt_flag_count_d305() {
        Id = 54021;
    }
    public override Pt createNew()
    {
        return new pt_flag_count_d305();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        flag_count1 = reader.Read_int();
        // flag_count3 is read second. Reordering these reads to follow the suffixes would swap the
        // values of flag_count3 and flag_count2.
        flag_count3 = reader.Read_int();
        flag_count2 = reader.Read_int();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(flag_count1);
        // The write order must match the read order in fromBinary, with flag_count3 before
        // flag_count2.
        writer.write_int(flag_count3);
        writer.write_int(flag_count2);
        return writer.data;
    }

}


/// <summary>
/// The body is two signed ints, flag_camp then flag_status, and no list follows.
/// </summary>
public class pt_flag_status_d306 : Pt {
    public int    flag_camp;
    public int    flag_status;

    public pt_flag_status_d306() {
        Id = 54022;
    }
    public override Pt createNew()
    {
        return new pt_flag_status_d306();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        flag_camp = reader.Read_int();
        flag_status = reader.Read_int();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(flag_camp);
        writer.write_int(flag_status);
        return writer.data;
    }

}


/// <summary>
/// Uses the one-list layout with flash_gift_bag_list elements. The field and its element type share
/// a name.
/// </summary>
public class pt_flash_gift_bag_info_d418 : Pt {
    public List<flash_gift_bag_list> flash_gift_bag_list = new List<flash_gift_bag_list>();

    public pt_flash_gift_bag_info_d418() {
        Id = 54296;
    }
    public override Pt createNew()
    {
        return new pt_flash_gift_bag_info_d418();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort flash_gift_bag_list_Length = reader.Read_ushort();
        flash_gift_bag_list = new List<flash_gift_bag_list>();
        for(int i = 0; i < flash_gift_bag_list_Length; ++i){
            flash_gift_bag_list obj1 = new flash_gift_bag_list();
            obj1.fromBinary(reader);
            flash_gift_bag_list.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort flash_gift_bag_list_Length = (ushort)flash_gift_bag_list.Count;
        writer.write_short(flash_gift_bag_list_Length);
        for(int i = 0; i < flash_gift_bag_list_Length; ++i){
            flash_gift_bag_list obj1 = flash_gift_bag_list[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}


/// <summary>
/// The body is two uints, start_time then end_time. Their unit is not set in this class.
/// </summary>
public class pt_flash_gift_bag_time_d419 : Pt {
    public uint start_time;
    public uint end_time;

    public pt_flash_gift_bag_time_d419() {
        Id = 54297;
    }
    public override Pt createNew()
    {
        return new pt_flash_gift_bag_time_d419();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        start_time = reader.Read_uint();
        end_time = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(start_time);
        writer.write_int(end_time);
        return writer.data;
    }

}


/// <summary>
/// Has no fields, like pt_exit_queue_a10e. fromBinary reads nothing, and toBinary returns data from
/// an unwritten writer.
/// </summary>
public class pt_flying_shoes_d200 : Pt {

    public pt_flying_shoes_d200() {
        Id = 53760;
    }
    public override Pt createNew()
    {
        return new pt_flying_shoes_d200();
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
/// The body is four uints in the fixed order task_id, task_step, task_star, task_loop, and no list
/// follows.
/// </summary>
public class pt_fortress_task_info_d172 : Pt {
    public uint task_id;
    public uint task_step;
    public uint task_star;
    public uint task_loop;

    public pt_fortress_task_info_d172() {
        Id = 53618;
    }
    public override Pt createNew()
    {
        return new pt_fortress_task_info_d172();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        task_id = reader.Read_uint();
        task_step = reader.Read_uint();
        task_star = reader.Read_uint();
        task_loop = reader.Read_uint();
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(task_id);
        writer.write_int(task_step);
        writer.write_int(task_star);
        writer.write_int(task_loop);
        return writer.data;
    }

}


/// <summary>
/// A uint type comes before a counted list of apply_info entries. The field and its element type
/// share the name apply_info.
/// </summary>
public class pt_friend_apply_list_f009 : Pt {
    public uint type;
    public List<apply_info> apply_info = new List<apply_info>();

    public pt_friend_apply_list_f009() {
        Id = 61449;
    }
    public override Pt createNew()
    {
        return new pt_friend_apply_list_f009();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // type is read before the list count. The entries' own layout is handled by
        // apply_info.fromBinary on the same reader.
        type = reader.Read_uint();
        ushort apply_info_Length = reader.Read_ushort();
        apply_info = new List<apply_info>();
        for(int i = 0; i < apply_info_Length; ++i){
            apply_info obj1 = new apply_info();
            obj1.fromBinary(reader);
            apply_info.Add(obj1);
        }
    }
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(type);
        ushort apply_info_Length = (ushort)apply_info.Count;
        writer.write_short(apply_info_Length);
        for(int i = 0; i < apply_info_Length; ++i){
            apply_info obj1 = apply_info[i];
            obj1.toBinary(writer);
        }
        return writer.data;
    }

}
