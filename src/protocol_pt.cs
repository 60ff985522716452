/*
 * Defines network message types, each of which turns a fixed sequence of fields into a byte array
 * and back. Every class derives from st.net.NetBase.Pt, sets its Id in the constructor, and
 * overrides createNew, fromBinary and toBinary. fromBinary builds a ByteReader over the given
 * bytes and assigns the fields in a fixed order. toBinary builds a ByteWriter, writes the same
 * fields in the same order and returns its data. A list goes on the wire as an unsigned 16-bit
 * count followed by that many elements, and each element reads or writes itself through the shared
 * reader or writer.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A long run of scalar fields with two strings and two counted lists placed among them. Every
/// field after name, equip_id_list and resource_list is found only by decoding those
/// variable-length parts exactly, so a change in any of them shifts all the later fields.
/// </summary>
public class pt_usr_info_b102 : st.net.NetBase.Pt
{
    public UInt64 id;
    public string name;
    public UInt32 level;
    public UInt32 exp;
    public UInt32 gold;
    public UInt32 money;
    public UInt32 prof;
    public UInt32 cur_hp;
    public UInt32 cur_mp;
    public UInt32 limit_hp;
    public UInt32 limit_mp;
    public UInt32 honor;
    public UInt32 military_lev;
    public UInt32 str;
    public UInt32 agi;
    public UInt32 sta;
    public UInt32 wis;
    public UInt32 spi;
    public UInt32 atk;
    public UInt32 def;
    public UInt32 defIgnore;
    public UInt32 cri;
    public UInt32 criDmg;
    public UInt32 tough;
    public UInt32 hit;
    public UInt32 dod;
    public UInt32 cd;
    public UInt32 dmgRate;
    public UInt32 dmgDownRate;
    public UInt32 blockRate;
    public UInt32 blockDownRate;
    public UInt32 realDmg;
    public UInt32 stifle;
    public UInt32 longSuffering;
    public UInt32 moveSpd;
    public UInt32 fighting;
    public UInt32 binding_coin;
    /// <summary>
    /// Field initializers make the lists empty rather than null on a new instance, so toBinary on a
    /// freshly built message writes a count of zero for each list.
    /// </summary>
    public List<st.net.NetBase.equip_id_list> equip_id_list = new List<st.net.NetBase.equip_id_list>();
    public UInt32 camp;
    public UInt32 guide_code;
    public List<st.net.NetBase.resource_list> resource_list = new List<st.net.NetBase.resource_list>();
    public string guild_name;
    public UInt32 model_clothes;
    public UInt32 paragon_level;
    public UInt32 vip_lev;
    public UInt32 vip_exp;
    public UInt32 fatigue;
    public UInt32 justice;
    public UInt32 camp_leader;
    public UInt32 create_time;
    public UInt32 sum_star;
    public UInt32 scene_lev;

    public pt_usr_info_b102()
    {
        // Id tags the message kind for the Pt base type; the value must stay equal to whatever the
        // other side of the connection expects for this layout.
        Id = 0xb102;
    }

    /// <summary>
    /// Returns a new, empty instance of the same type, with default fields and empty lists, so a
    /// caller holding one message object can get another to decode into.
    /// </summary>
    public override st.net.NetBase.Pt createNew()
    {
        return new pt_usr_info_b102();
    }
    public override void fromBinary(byte[] binary)
    {
        // The inherited reader field is replaced on every call, so each decode starts at the
        // beginning of the array passed in and no position carries over from an earlier message.
        reader = new st.net.NetBase.ByteReader(binary);
        // The read order here must match the write order in toBinary field for field; moving,
        // adding or dropping one line on either side misaligns every field after it.
        this.id = reader.Read_ulong();
        this.name = reader.Read_str();
        this.level = reader.Read_uint();
        this.exp = reader.Read_uint();
        this.gold = reader.Read_uint();
        this.money = reader.Read_uint();
        this.prof = reader.Read_uint();
        this.cur_hp = reader.Read_uint();
        this.cur_mp = reader.Read_uint();
        this.limit_hp = reader.Read_uint();
        this.limit_mp = reader.Read_uint();
        this.honor = reader.Read_uint();
        this.military_lev = reader.Read_uint();
        this.str = reader.Read_uint();
        this.agi = reader.Read_uint();
        this.sta = reader.Read_uint();
        this.wis = reader.Read_uint();
        this.spi = reader.Read_uint();
        this.atk = reader.Read_uint();
        this.def = reader.Read_uint();
        this.defIgnore = reader.Read_uint();
        this.cri = reader.Read_uint();
        this.criDmg = reader.Read_uint();
        this.tough = reader.Read_uint();
        this.hit = reader.Read_uint();
        this.dod = reader.Read_uint();
        this.cd = reader.Read_uint();
        this.dmgRate = reader.Read_uint();
        this.dmgDownRate = reader.Read_uint();
        this.blockRate = reader.Read_uint();
        this.blockDownRate = reader.Read_uint();
        this.realDmg = reader.Read_uint();
        this.stifle = reader.Read_uint();
        this.longSuffering = reader.Read_uint();
        this.moveSpd = reader.Read_uint();
        this.fighting = reader.Read_uint();
        this.binding_coin = reader.Read_uint();
        {
            // The count prefix says how many elements follow; for example a count of 3 decodes
            // three equip_id_list entries before camp is read from the bytes that come after them.
            ushort len = reader.Read_ushort();
            // A new list replaces the old one, so decoding into a reused instance does not append
            // to entries from an earlier message.
            this.equip_id_list = new List<st.net.NetBase.equip_id_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.equip_id_list();
                // Each element reads from the same reader and moves its shared position forward;
                // if an element consumes a different number of bytes than its toBinary wrote,
                // every field after the list is decoded from the wrong offset.
                item.fromBinary(reader);
                this.equip_id_list.Add(item);
            }
        }
        this.camp = reader.Read_uint();
        this.guide_code = reader.Read_uint();
        {
            ushort len = reader.Read_ushort();
            this.resource_list = new List<st.net.NetBase.resource_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.resource_list();
                item.fromBinary(reader);
                this.resource_list.Add(item);
            }
        }
        // The second string sits after both lists, so its position depends on both count prefixes
        // and on every element between them.
        this.guild_name = reader.Read_str();
        this.model_clothes = reader.Read_uint();
        this.paragon_level = reader.Read_uint();
        this.vip_lev = reader.Read_uint();
        this.vip_exp = reader.Read_uint();
        this.fatigue = reader.Read_uint();
        this.justice = reader.Read_uint();
        this.camp_leader = reader.Read_uint();
        this.create_time = reader.Read_uint();
        this.sum_star = reader.Read_uint();
        this.scene_lev = reader.Read_uint();

    }


    public override byte[] toBinary()
    {
        // A new writer per call means each call returns only this message's bytes, with nothing
        // left over from an earlier call.
        writer = new st.net.NetBase.ByteWriter();
        // The 64-bit id is written with write_long and read back with Read_ulong; each write below
        // pairs with the read of the same width at the same position.
        writer.write_long(this.id);
        writer.write_str(this.name);
        // UInt32 fields are written with write_int and read with Read_uint, so both sides use the
        // same width for these fields.
        writer.write_int(this.level);
        writer.write_int(this.exp);
        writer.write_int(this.gold);
        writer.write_int(this.money);
        writer.write_int(this.prof);
        writer.write_int(this.cur_hp);
        writer.write_int(this.cur_mp);
        writer.write_int(this.limit_hp);
        writer.write_int(this.limit_mp);
        writer.write_int(this.honor);
        writer.write_int(this.military_lev);
        writer.write_int(this.str);
        writer.write_int(this.agi);
        writer.write_int(this.sta);
        writer.write_int(this.wis);
        writer.write_int(this.spi);
        writer.write_int(this.atk);
        writer.write_int(this.def);
        writer.write_int(this.defIgnore);
        writer.write_int(this.cri);
        writer.write_int(this.criDmg);
        writer.write_int(this.tough);
        writer.write_int(this.hit);
        writer.write_int(this.dod);
        writer.write_int(this.cd);
        writer.write_int(this.dmgRate);
        writer.write_int(this.dmgDownRate);
        writer.write_int(this.blockRate);
        writer.write_int(this.blockDownRate);
        writer.write_int(this.realDmg);
        writer.write_int(this.stifle);
        writer.write_int(this.longSuffering);
        writer.write_int(this.moveSpd);
        writer.write_int(this.fighting);
        writer.write_int(this.binding_coin);
        {
            // The cast keeps only the low 16 bits of Count; a list of 65,537 entries would write a
            // count of 1 and, because the loop below runs to len, only its first entry, so the
            // count and the elements written still agree.
            ushort len = (ushort)this.equip_id_list.Count;
            writer.write_short(len);
            // The loop is bounded by len rather than Count so that exactly as many elements are
            // written as the prefix announces.
            for (int i = 0; i < len; i++)
            {
                var item = this.equip_id_list[i];
                item.toBinary(writer);
            }
        }
        writer.write_int(this.camp);
        writer.write_int(this.guide_code);
        {
            ushort len = (ushort)this.resource_list.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.resource_list[i];
                item.toBinary(writer);
            }
        }
        writer.write_str(this.guild_name);
        writer.write_int(this.model_clothes);
        writer.write_int(this.paragon_level);
        writer.write_int(this.vip_lev);
        writer.write_int(this.vip_exp);
        writer.write_int(this.fatigue);
        writer.write_int(this.justice);
        writer.write_int(this.camp_leader);
        writer.write_int(this.create_time);
        writer.write_int(this.sum_star);
        writer.write_int(this.scene_lev);
        // Returns the writer's accumulated data, which holds the fields in the order written
        // above.
        return writer.data;
    }
}

/// <summary>
/// Holds a 32-bit value, two counted lists back to back, then another 32-bit value. Each list has
/// its own count prefix, so the second count is read only after every element of the first list has
/// been consumed.
/// </summary>
public class pt_usr_info_mount_d176 : st.net.NetBase.Pt
{
    public UInt32 mount_id;
    public List<st.net.NetBase.illusion_list> illusion = new List<st.net.NetBase.illusion_list>();
    public List<st.net.NetBase.mount_equip_list> equip = new List<st.net.NetBase.mount_equip_list>();
    public UInt32 illusion_id;

    public pt_usr_info_mount_d176()
    {
        Id = 0xd176;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_usr_info_mount_d176();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        // mount_id comes first, so the first list's count begins right after it.
        this.mount_id = reader.Read_uint();
        {
            ushort len = reader.Read_ushort();
            this.illusion = new List<st.net.NetBase.illusion_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.illusion_list();
                item.fromBinary(reader);
                this.illusion.Add(item);
            }
        }
        {
            // This count is read only after the last illusion_list element, so an element that
            // reads the wrong number of bytes corrupts this count as well.
            ushort len = reader.Read_ushort();
            this.equip = new List<st.net.NetBase.mount_equip_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.mount_equip_list();
                item.fromBinary(reader);
                this.equip.Add(item);
            }
        }
        // illusion_id is the trailing field and can be located only after both lists have been
        // fully decoded.
        this.illusion_id = reader.Read_uint();

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        // Write order mirrors fromBinary: mount_id, the illusion list, the equip list, then
        // illusion_id.
        writer.write_int(this.mount_id);
        {
            ushort len = (ushort)this.illusion.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.illusion[i];
                item.toBinary(writer);
            }
        }
        {
            ushort len = (ushort)this.equip.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.equip[i];
                item.toBinary(writer);
            }
        }
        writer.write_int(this.illusion_id);
        return writer.data;
    }
}

/// <summary>
/// Begins directly with a list, so the first bytes of the payload are the pet_property_list count;
/// a second counted list and a trailing 32-bit use_pet follow.
/// </summary>
public class pt_usr_info_pet_d177 : st.net.NetBase.Pt
{
    public List<st.net.NetBase.pet_property_list> pet_property_list = new List<st.net.NetBase.pet_property_list>();
    public List<st.net.NetBase.other_pet_list> other_pet_list = new List<st.net.NetBase.other_pet_list>();
    public UInt32 use_pet;

    public pt_usr_info_pet_d177()
    {
        Id = 0xd177;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_usr_info_pet_d177();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        {
            // No scalar precedes this count, so it is read from the very start of the array.
            ushort len = reader.Read_ushort();
            this.pet_property_list = new List<st.net.NetBase.pet_property_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.pet_property_list();
                item.fromBinary(reader);
                this.pet_property_list.Add(item);
            }
        }
        {
            ushort len = reader.Read_ushort();
            this.other_pet_list = new List<st.net.NetBase.other_pet_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.other_pet_list();
                item.fromBinary(reader);
                this.other_pet_list.Add(item);
            }
        }
        // use_pet is read only after both lists, at an offset that depends on their counts and
        // element sizes.
        this.use_pet = reader.Read_uint();

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        {
            // Count prefixes are cast to ushort here as in the other messages, so each list is
            // expected to hold at most 65,535 entries.
            ushort len = (ushort)this.pet_property_list.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.pet_property_list[i];
                item.toBinary(writer);
            }
        }
        {
            ushort len = (ushort)this.other_pet_list.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.other_pet_list[i];
                item.toBinary(writer);
            }
        }
        writer.write_int(this.use_pet);
        return writer.data;
    }
}

/// <summary>
/// Holds a 64-bit uid, a 16-bit titlelev, a 32-bit titleexp and a counted list of title_chpprof
/// entries, in that order.
/// </summary>
public class pt_usr_title_e10f : st.net.NetBase.Pt
{
    public UInt64 uid;
    public UInt16 titlelev;
    public UInt32 titleexp;
    public List<st.net.NetBase.title_chpprof> chgProp = new List<st.net.NetBase.title_chpprof>();

    public pt_usr_title_e10f()
    {
        Id = 0xe10f;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_usr_title_e10f();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        this.uid = reader.Read_ulong();
        // titlelev is the only 16-bit scalar in this file; it is read with Read_ushort and written
        // with write_short, so the field after it starts two bytes later than it would after a
        // 32-bit value.
        this.titlelev = reader.Read_ushort();
        this.titleexp = reader.Read_uint();
        {
            // The list is the last part of the payload, so its count and elements end the message.
            ushort len = reader.Read_ushort();
            this.chgProp = new List<st.net.NetBase.title_chpprof>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.title_chpprof();
                item.fromBinary(reader);
                this.chgProp.Add(item);
            }
        }

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_long(this.uid);
        // Must stay write_short to match the Read_ushort in fromBinary; a wider write would shift
        // titleexp and the list that follow.
        writer.write_short(this.titlelev);
        writer.write_int(this.titleexp);
        {
            ushort len = (ushort)this.chgProp.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.chgProp[i];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }
}

/// <summary>
/// Carries only one counted list, so an empty vip_rewards_list encodes as nothing but its count.
/// </summary>
public class pt_vip_rewards_d149 : st.net.NetBase.Pt
{
    public List<st.net.NetBase.vip_rewards_list> vip_rewards_list = new List<st.net.NetBase.vip_rewards_list>();

    public pt_vip_rewards_d149()
    {
        Id = 0xd149;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_vip_rewards_d149();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        {
            // With no other fields, the whole payload is this count followed by that many
            // vip_rewards_list elements.
            ushort len = reader.Read_ushort();
            this.vip_rewards_list = new List<st.net.NetBase.vip_rewards_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.vip_rewards_list();
                item.fromBinary(reader);
                this.vip_rewards_list.Add(item);
            }
        }

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        {
            // For an empty list this writes only the zero count and the loop body never runs.
            ushort len = (ushort)this.vip_rewards_list.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.vip_rewards_list[i];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }
}

/// <summary>
/// A single 32-bit field, written with write_int and read back with Read_uint.
/// </summary>
public class pt_vip_succeed_d150 : st.net.NetBase.Pt
{
    public UInt32 vip_succeed_id;

    public pt_vip_succeed_d150()
    {
        Id = 0xd150;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_vip_succeed_d150();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        this.vip_succeed_id = reader.Read_uint();

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(this.vip_succeed_id);
        return writer.data;
    }
}

/// <summary>
/// Holds a signed 32-bit my_damage followed by a counted list of war_damage entries.
/// </summary>
public class pt_war_damage_rank_d241 : st.net.NetBase.Pt
{
    public Int32 my_damage;
    public List<st.net.NetBase.war_damage> damages = new List<st.net.NetBase.war_damage>();

    public pt_war_damage_rank_d241()
    {
        Id = 0xd241;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_war_damage_rank_d241();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        // my_damage is Int32, so it is read with Read_int, unlike the UInt32 fields elsewhere,
        // which use Read_uint.
        this.my_damage = reader.Read_int();
        {
            ushort len = reader.Read_ushort();
            this.damages = new List<st.net.NetBase.war_damage>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.war_damage();
                item.fromBinary(reader);
                this.damages.Add(item);
            }
        }

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        // The same write_int call serves both the signed field here and the unsigned fields in
        // other messages.
        writer.write_int(this.my_damage);
        {
            ushort len = (ushort)this.damages.Count;
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.damages[i];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }
}

/// <summary>
/// Mixes a single byte, a counted list and nine 32-bit fields. Everything after items is located
/// only by decoding that list, so the trailing counters depend on each item_list element reading
/// exactly what it wrote.
/// </summary>
public class pt_war_over_e121 : st.net.NetBase.Pt
{
    public UInt32 id;
    public byte result;
    public UInt32 drops;
    public List<st.net.NetBase.item_list> items = new List<st.net.NetBase.item_list>();
    public UInt32 cpl;
    public UInt32 prev;
    public UInt32 usrkill;
    public UInt32 killrank;
    public UInt32 continuekill;
    public UInt32 score;
    public UInt32 killm;
    public UInt32 killu;
    public UInt32 killc;

    public pt_war_over_e121()
    {
        Id = 0xe121;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_war_over_e121();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        this.id = reader.Read_uint();
        // result takes one byte, so drops starts one byte after id ends, not four.
        this.result = reader.Read_byte();
        this.drops = reader.Read_uint();
        {
            // The count here decides how many item_list elements are read before cpl; a count of 0
            // means cpl follows the count prefix at once.
            ushort len = reader.Read_ushort();
            this.items = new List<st.net.NetBase.item_list>();
            for (int i = 0; i < len; i++)
            {
                var item = new st.net.NetBase.item_list();
                item.fromBinary(reader);
                this.items.Add(item);
            }
        }
        this.cpl = reader.Read_uint();
        this.prev = reader.Read_uint();
        this.usrkill = reader.Read_uint();
        this.killrank = reader.Read_uint();
        this.continuekill = reader.Read_uint();
        this.score = reader.Read_uint();
        this.killm = reader.Read_uint();
        this.killu = reader.Read_uint();
        this.killc = reader.Read_uint();

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(this.id);
        // Written with write_byte to match Read_byte; the remaining scalars after it go back to
        // 32-bit writes.
        writer.write_byte(this.result);
        writer.write_int(this.drops);
        {
            ushort len = (ushort)this.items.Count;
            // The count is written before any element so the reader knows how many item_list
            // entries to decode before cpl.
            writer.write_short(len);
            for (int i = 0; i < len; i++)
            {
                var item = this.items[i];
                item.toBinary(writer);
            }
        }
        // These nine trailing fields are written in the same order fromBinary reads them, starting
        // with cpl and ending with killc.
        writer.write_int(this.cpl);
        writer.write_int(this.prev);
        writer.write_int(this.usrkill);
        writer.write_int(this.killrank);
        writer.write_int(this.continuekill);
        writer.write_int(this.score);
        writer.write_int(this.killm);
        writer.write_int(this.killu);
        writer.write_int(this.killc);
        return writer.data;
    }
}

/// <summary>
/// A single 64-bit uid, written with write_long and read back with Read_ulong.
/// </summary>
public class pt_war_ready_notify_d244 : st.net.NetBase.Pt
{
    public UInt64 uid;

    public pt_war_ready_notify_d244()
    {
        Id = 0xd244;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_war_ready_notify_d244();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        // The whole payload is this one 64-bit value.
        this.uid = reader.Read_ulong();

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_long(this.uid);
        return writer.data;
    }
}

/// <summary>
/// Two 32-bit fields in a fixed order, state first and then time; swapping the two lines in one
/// method alone would swap their values on the other side.
/// </summary>
public class pt_wechat_rewards_d170 : st.net.NetBase.Pt
{
    public UInt32 wechat_rewards_state;
    public UInt32 wechat_rewards_time;

    public pt_wechat_rewards_d170()
    {
        Id = 0xd170;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_wechat_rewards_d170();
    }
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        // wechat_rewards_state is read first, so it must also be written first in toBinary.
        this.wechat_rewards_state = reader.Read_uint();
        this.wechat_rewards_time = reader.Read_uint();

    }


    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(this.wechat_rewards_state);
        writer.write_int(this.wechat_rewards_time);
        return writer.data;
    }
}
