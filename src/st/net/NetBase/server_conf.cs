/*
 * Defines the record types exchanged as binary messages. Each record is a set of public fields
 * with a fromBinary method that fills them from a ByteReader and a toBinary method that writes
 * them to a ByteWriter. The format is purely positional: scalar fields carry no tag or name, so
 * each toBinary must emit fields in exactly the order its fromBinary consumes them, and the two
 * methods must be edited together. Lists are sent as a ushort count followed by the elements.
 * Nested records call the element type's own fromBinary or toBinary on the same reader or writer,
 * so one stream position advances through the whole tree. In several records the method bodies
 * order fields differently from the declarations, and the bodies define the layout.
 */
using System.Collections.Generic;
using LitJson;

namespace st.net.NetBase
{
    /// <summary>
    /// Gem id and level sent as two consecutive uints, gem_id first.
    /// </summary>
    public class other_gem_list
    {
        public uint gem_id;
        public uint gem_lev;

        /// <summary>
        /// Fields stay at their defaults (zero numbers, null strings) until fromBinary or the
        /// caller assigns them.
        /// </summary>
        public other_gem_list()
        {
        }

        /// <summary>
        /// Both values are untagged uints, so swapping these two reads would silently swap id and
        /// level instead of failing.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            gem_id = reader.Read_uint();
            gem_lev = reader.Read_uint();
        }

        /// <summary>
        /// Every uint field in this file is passed to write_int and read back with Read_uint; this
        /// pair keeps the same order as fromBinary.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(gem_id);
            writer.write_int(gem_lev);
        }
    }
    /// <summary>
    /// Id/value pair with the same two-uint layout as other_gem_list; only the field names differ.
    /// </summary>
    public class growth_bible_info
    {
        public uint growth_bible_id;
        public uint growth_bible_val;

        public growth_bible_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            growth_bible_id = reader.Read_uint();
            growth_bible_val = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(growth_bible_id);
            writer.write_int(growth_bible_val);
        }
    }
    /// <summary>
    /// Layout: one ulong (blacklist_uid), two uints, a string, then two more uints. The string sits
    /// between numeric fields, so blacklist_lev and blacklist_headid are located only after
    /// Read_str has consumed however many bytes the name takes.
    /// </summary>
    public class blacklist_list
    {
        public ulong blacklist_uid;
        public uint blacklist_relife;
        public uint blacklist_prof;
        public string blacklist_name;
        public uint blacklist_lev;
        public uint blacklist_headid;

        public blacklist_list()
        {
        }

        /// <summary>
        /// Read_ulong and write_long handle the 64-bit uid; all later fields are read relative to
        /// where it ends.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            blacklist_uid = reader.Read_ulong();
            blacklist_relife = reader.Read_uint();
            blacklist_prof = reader.Read_uint();
            blacklist_name = reader.Read_str();
            blacklist_lev = reader.Read_uint();
            blacklist_headid = reader.Read_uint();
        }

        /// <summary>
        /// Written in the same sequence fromBinary reads: uid, relife, prof, name, lev, headid.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(blacklist_uid);
            writer.write_int(blacklist_relife);
            writer.write_int(blacklist_prof);
            writer.write_str(blacklist_name);
            writer.write_int(blacklist_lev);
            writer.write_int(blacklist_headid);
        }
    }
    /// <summary>
    /// Four uints in the order war_id, num, stat, timelen, with no length prefix or separators.
    /// </summary>
    public class war_info_list
    {
        public uint war_id;
        public uint num;
        public uint stat;
        public uint timelen;

        public war_info_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            war_id = reader.Read_uint();
            num = reader.Read_uint();
            stat = reader.Read_uint();
            timelen = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(war_id);
            writer.write_int(num);
            writer.write_int(stat);
            writer.write_int(timelen);
        }
    }
    /// <summary>
    /// String, uint, string. Because data is read between two strings, a change in how either
    /// string is encoded moves the position of every field after it.
    /// </summary>
    public class five_act_info
    {
        public string name;
        public uint data;
        public string ent_name;

        public five_act_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            name = reader.Read_str();
            data = reader.Read_uint();
            ent_name = reader.Read_str();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_str(name);
            writer.write_int(data);
            writer.write_str(ent_name);
        }
    }
    /// <summary>
    /// Three uints ordered id, num, state. seven_day_target_rewards_list below uses the identical
    /// byte layout under different names.
    /// </summary>
    public class seven_day_target_info_list
    {
        public uint target_id;
        public uint target_num;
        public uint target_state;

        public seven_day_target_info_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            target_id = reader.Read_uint();
            target_num = reader.Read_uint();
            target_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(target_id);
            writer.write_int(target_num);
            writer.write_int(target_state);
        }
    }
    /// <summary>
    /// Same three-uint shape as seven_day_target_info_list: id, num, state.
    /// </summary>
    public class seven_day_target_rewards_list
    {
        public uint rewards_id;
        public uint rewards_num;
        public uint rewards_state;

        public seven_day_target_rewards_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            rewards_id = reader.Read_uint();
            rewards_num = reader.Read_uint();
            rewards_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(rewards_id);
            writer.write_int(rewards_num);
            writer.write_int(rewards_state);
        }
    }
    /// <summary>
    /// Three uints: oven_id, oven_lev, oven_state.
    /// </summary>
    public class strength_oven_list
    {
        public uint oven_id;
        public uint oven_lev;
        public uint oven_state;

        public strength_oven_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            oven_id = reader.Read_uint();
            oven_lev = reader.Read_uint();
            oven_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(oven_id);
            writer.write_int(oven_lev);
            writer.write_int(oven_state);
        }
    }
    /// <summary>
    /// Three uints in the order id, config_id, time.
    /// </summary>
    public class expedition_list
    {
        public uint id;
        public uint config_id;
        public uint time;

        public expedition_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            config_id = reader.Read_uint();
            time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(config_id);
            writer.write_int(time);
        }
    }
    /// <summary>
    /// A ulong owner_uid followed by four uints. Its first two fields match exped_entourage_list
    /// field for field.
    /// </summary>
    public class rent_entourage_list
    {
        public ulong owner_uid;
        public uint entype;
        public uint lev;
        public uint star;
        public uint fighting;

        public rent_entourage_list()
        {
        }

        /// <summary>
        /// owner_uid is read as 64 bits before the four 32-bit-style uint reads, so the order of
        /// the first read cannot change without breaking every later field.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            owner_uid = reader.Read_ulong();
            entype = reader.Read_uint();
            lev = reader.Read_uint();
            star = reader.Read_uint();
            fighting = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(owner_uid);
            writer.write_int(entype);
            writer.write_int(lev);
            writer.write_int(star);
            writer.write_int(fighting);
        }
    }
    /// <summary>
    /// A ulong owner_uid then a uint entype: the same leading pair as rent_entourage_list, without
    /// lev, star or fighting.
    /// </summary>
    public class exped_entourage_list
    {
        public ulong owner_uid;
        public uint entype;

        public exped_entourage_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            owner_uid = reader.Read_ulong();
            entype = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(owner_uid);
            writer.write_int(entype);
        }
    }
    /// <summary>
    /// Id and level as two uints, id first.
    /// </summary>
    public class inscription_list
    {
        public uint inscription_id;
        public uint inscription_lev;

        public inscription_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            inscription_id = reader.Read_uint();
            inscription_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(inscription_id);
            writer.write_int(inscription_lev);
        }
    }
    /// <summary>
    /// Two uints, tower_id then stat.
    /// </summary>
    public class climb_tower_first_reward
    {
        public uint tower_id;
        public uint stat;

        public climb_tower_first_reward()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            tower_id = reader.Read_uint();
            stat = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(tower_id);
            writer.write_int(stat);
        }
    }
    /// <summary>
    /// Two uints, scene_id then wave_number.
    /// </summary>
    public class guild_team_copy_list
    {
        public uint scene_id;
        public uint wave_number;

        public guild_team_copy_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            scene_id = reader.Read_uint();
            wave_number = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(scene_id);
            writer.write_int(wave_number);
        }
    }
    /// <summary>
    /// Layout: ulong uid, uint prof, string name, then five uints (gs, lev, state, post,
    /// crud_state). Only uid is 64 bits; the five trailing uints follow the variable-length name.
    /// </summary>
    public class guild_team_list
    {
        public ulong uid;
        public uint prof;
        public string name;
        public uint gs;
        public uint lev;
        public uint state;
        public uint post;
        public uint crud_state;

        public guild_team_list()
        {
        }

        /// <summary>
        /// Fields after name depend on Read_str leaving the reader exactly at the end of the
        /// string.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            prof = reader.Read_uint();
            name = reader.Read_str();
            gs = reader.Read_uint();
            lev = reader.Read_uint();
            state = reader.Read_uint();
            post = reader.Read_uint();
            crud_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_int(prof);
            writer.write_str(name);
            writer.write_int(gs);
            writer.write_int(lev);
            writer.write_int(state);
            writer.write_int(post);
            writer.write_int(crud_state);
        }
    }
    /// <summary>
    /// Layout: ulong uid, string pwd_context, uint state, string give_name, uint time. The two
    /// strings alternate with uints, so each uint's position depends on both strings before it
    /// being decoded correctly.
    /// </summary>
    public class pwd_red_list
    {
        public ulong uid;
        public string pwd_context;
        public uint state;
        public string give_name;
        public uint time;

        public pwd_red_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            pwd_context = reader.Read_str();
            state = reader.Read_uint();
            give_name = reader.Read_str();
            time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_str(pwd_context);
            writer.write_int(state);
            writer.write_str(give_name);
            writer.write_int(time);
        }
    }
    /// <summary>
    /// A uint entourage_type followed by a counted list of entourage_mastery_list records. The list
    /// field shares its name with its element type; C# resolves each use from context, so new
    /// List&lt;entourage_mastery_list&gt;() names the type while entourage_mastery_list.Add names
    /// the field.
    /// </summary>
    public class entourage_mastery_info
    {
        public uint entourage_type;
        public List<entourage_mastery_list> entourage_mastery_list = new List<entourage_mastery_list>();

        /// <summary>
        /// The field initializer gives a new instance an empty list, so toBinary on an untouched
        /// instance writes entourage_type 0 and a count of 0 rather than failing on a null list.
        /// </summary>
        public entourage_mastery_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            entourage_type = reader.Read_uint();
            // The 16-bit count limits one message to 65535 entries. A count of 0 skips the loop
            // and leaves the reader at the byte after the prefix.
            ushort entourage_mastery_list_Len = reader.Read_ushort();
            // A fresh list replaces the old one, so calling fromBinary twice on the same instance
            // keeps only the second message's entries rather than appending.
            entourage_mastery_list = new List<entourage_mastery_list>();
            for (int i = 0; i < entourage_mastery_list_Len; i++)
            {
                entourage_mastery_list tmp = new entourage_mastery_list();
                // Each element consumes its own bytes from the shared reader, so elements are
                // rebuilt strictly in stream order.
                tmp.fromBinary(reader);
                entourage_mastery_list.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(entourage_type);
            // The count is narrowed to ushort to match the prefix fromBinary reads. Narrowing
            // keeps only the low 16 bits, so the list must hold at most 65535 entries: with 65536
            // the prefix would be 0 and the loop, bounded by the narrowed value, would write
            // nothing.
            ushort entourage_mastery_list_Len = (ushort)entourage_mastery_list.Count;
            writer.write_short(entourage_mastery_list_Len);
            for (int i = 0; i < entourage_mastery_list_Len; i++)
            {
                // Elements are written in list order, which is the order fromBinary appends them
                // in.
                entourage_mastery_list tmp = (entourage_mastery_list)entourage_mastery_list[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Mastery id and level as two uints. This is the element type of entourage_mastery_info's
    /// list, so changing it changes that message as well.
    /// </summary>
    public class entourage_mastery_list
    {
        public uint mastery_id;
        public uint mastery_lev;

        public entourage_mastery_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            mastery_id = reader.Read_uint();
            mastery_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(mastery_id);
            writer.write_int(mastery_lev);
        }
    }
    /// <summary>
    /// Skill id and level as two uints, id first.
    /// </summary>
    public class other_usr_skill
    {
        public uint other_usr_skill_id;
        public uint other_usr_skill_lev;

        public other_usr_skill()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            other_usr_skill_id = reader.Read_uint();
            other_usr_skill_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(other_usr_skill_id);
            writer.write_int(other_usr_skill_lev);
        }
    }
    /// <summary>
    /// Three uints followed by a counted list of treasure_rewards_info. Worked example: with two
    /// rewards the body is all_people_id, all_people_data_time, all_people_state, the ushort 2,
    /// then type and num for the first reward and type and num for the second.
    /// </summary>
    public class all_people_info
    {
        public uint all_people_id;
        public uint all_people_data_time;
        public uint all_people_state;
        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public all_people_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            all_people_id = reader.Read_uint();
            all_people_data_time = reader.Read_uint();
            all_people_state = reader.Read_uint();
            // The count is read only after the three scalar fields, so it lies immediately after
            // all_people_state.
            ushort treasure_rewards_info_Len = reader.Read_ushort();
            // Replaces the list instead of clearing it, so a list reference taken before this call
            // still holds the earlier entries.
            treasure_rewards_info = new List<treasure_rewards_info>();
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = new treasure_rewards_info();
                tmp.fromBinary(reader);
                treasure_rewards_info.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(all_people_id);
            writer.write_int(all_people_data_time);
            writer.write_int(all_people_state);
            // Same 16-bit narrowing as the other counted lists here: at most 65535 rewards can be
            // described by the prefix.
            ushort treasure_rewards_info_Len = (ushort)treasure_rewards_info.Count;
            writer.write_short(treasure_rewards_info_Len);
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = (treasure_rewards_info)treasure_rewards_info[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Type and count pair used as the list element of all_people_info, extreme_luxury_gift_info,
    /// consume_rank_list and recharge_rank_list, so changing its two-uint layout changes all four
    /// messages.
    /// </summary>
    public class treasure_rewards_info
    {
        public uint treasure_rewards_type;
        public uint treasure_rewards_num;

        public treasure_rewards_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            treasure_rewards_type = reader.Read_uint();
            treasure_rewards_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(treasure_rewards_type);
            writer.write_int(treasure_rewards_num);
        }
    }
    /// <summary>
    /// Two uints (treasure_rewards_id, rewards_condition_time) followed by a ushort count and that
    /// many treasure_rewards_info pairs.
    /// </summary>
    public class extreme_luxury_gift_info
    {
        public uint treasure_rewards_id;
        public uint rewards_condition_time;
        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public extreme_luxury_gift_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            treasure_rewards_id = reader.Read_uint();
            rewards_condition_time = reader.Read_uint();
            // With a count of 3, the loop reads six more uints: type and num for each reward in
            // turn.
            ushort treasure_rewards_info_Len = reader.Read_ushort();
            treasure_rewards_info = new List<treasure_rewards_info>();
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = new treasure_rewards_info();
                tmp.fromBinary(reader);
                treasure_rewards_info.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(treasure_rewards_id);
            writer.write_int(rewards_condition_time);
            // Narrowed to 16 bits for the prefix; more than 65535 rewards cannot be represented.
            ushort treasure_rewards_info_Len = (ushort)treasure_rewards_info.Count;
            writer.write_short(treasure_rewards_info_Len);
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = (treasure_rewards_info)treasure_rewards_info[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Layout: uint ranklist_id, string ranklist_name, uint ranklist_prof, uint ranklist_time. The
    /// two trailing uints follow the variable-length name.
    /// </summary>
    public class extreme_ranklist
    {
        public uint ranklist_id;
        public string ranklist_name;
        public uint ranklist_prof;
        public uint ranklist_time;

        public extreme_ranklist()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            ranklist_id = reader.Read_uint();
            ranklist_name = reader.Read_str();
            ranklist_prof = reader.Read_uint();
            ranklist_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(ranklist_id);
            writer.write_str(ranklist_name);
            writer.write_int(ranklist_prof);
            writer.write_int(ranklist_time);
        }
    }
    /// <summary>
    /// Layout: start_rank, end_rank, string rank_name, rank_consume, then a counted
    /// treasure_rewards_info list. recharge_rank_list uses the identical byte layout with
    /// rank_recharge in place of rank_consume, so a stream of one decodes as the other without
    /// error.
    /// </summary>
    public class consume_rank_list
    {
        public uint start_rank;
        public uint end_rank;
        public string rank_name;
        public uint rank_consume;
        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public consume_rank_list()
        {
        }

        /// <summary>
        /// The order is two uints, the string, one uint, then the list prefix; rank_consume is
        /// found only after Read_str has consumed the name.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            start_rank = reader.Read_uint();
            end_rank = reader.Read_uint();
            rank_name = reader.Read_str();
            rank_consume = reader.Read_uint();
            // The reward count prefix comes after rank_consume, and every reward is read after it.
            ushort treasure_rewards_info_Len = reader.Read_ushort();
            treasure_rewards_info = new List<treasure_rewards_info>();
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = new treasure_rewards_info();
                tmp.fromBinary(reader);
                treasure_rewards_info.Add(tmp);
            }
        }

        /// <summary>
        /// Mirrors fromBinary so that a message this method writes decodes field for field.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(start_rank);
            writer.write_int(end_rank);
            writer.write_str(rank_name);
            writer.write_int(rank_consume);
            ushort treasure_rewards_info_Len = (ushort)treasure_rewards_info.Count;
            writer.write_short(treasure_rewards_info_Len);
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = (treasure_rewards_info)treasure_rewards_info[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Same layout as consume_rank_list: two rank bounds, a name, one amount uint, then the reward
    /// list.
    /// </summary>
    public class recharge_rank_list
    {
        public uint start_rank;
        public uint end_rank;
        public string rank_name;
        public uint rank_recharge;
        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public recharge_rank_list()
        {
        }

        /// <summary>
        /// rank_recharge occupies the position consume_rank_list uses for rank_consume.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            start_rank = reader.Read_uint();
            end_rank = reader.Read_uint();
            rank_name = reader.Read_str();
            rank_recharge = reader.Read_uint();
            ushort treasure_rewards_info_Len = reader.Read_ushort();
            treasure_rewards_info = new List<treasure_rewards_info>();
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = new treasure_rewards_info();
                tmp.fromBinary(reader);
                treasure_rewards_info.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(start_rank);
            writer.write_int(end_rank);
            writer.write_str(rank_name);
            writer.write_int(rank_recharge);
            // The count must fit in a ushort, as with the other reward lists in this file.
            ushort treasure_rewards_info_Len = (ushort)treasure_rewards_info.Count;
            writer.write_short(treasure_rewards_info_Len);
            for (int i = 0; i < treasure_rewards_info_Len; i++)
            {
                treasure_rewards_info tmp = (treasure_rewards_info)treasure_rewards_info[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Three uints: stat, item_id, item_num. Used as the element of diamond_lev_list.items.
    /// </summary>
    public class stat_item_list
    {
        public uint stat;
        public uint item_id;
        public uint item_num;

        public stat_item_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            stat = reader.Read_uint();
            item_id = reader.Read_uint();
            item_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(stat);
            writer.write_int(item_id);
            writer.write_int(item_num);
        }
    }
    /// <summary>
    /// Two uints (diam_Lev, day) then a counted list of stat_item_list, each element three uints.
    /// Worked example: with two items the body is diam_Lev, day, the ushort 2, and six uints.
    /// </summary>
    public class diamond_lev_list
    {
        public uint diam_Lev;
        public uint day;
        public List<stat_item_list> items = new List<stat_item_list>();

        public diamond_lev_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            diam_Lev = reader.Read_uint();
            day = reader.Read_uint();
            // The items prefix follows day directly; no other field sits between them.
            ushort items_Len = reader.Read_ushort();
            // The new list discards entries from any earlier decode on this instance.
            items = new List<stat_item_list>();
            for (int i = 0; i < items_Len; i++)
            {
                stat_item_list tmp = new stat_item_list();
                tmp.fromBinary(reader);
                items.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(diam_Lev);
            writer.write_int(day);
            // Item count is narrowed to ushort for the prefix; the list is capped at 65535
            // entries.
            ushort items_Len = (ushort)items.Count;
            writer.write_short(items_Len);
            for (int i = 0; i < items_Len; i++)
            {
                stat_item_list tmp = (stat_item_list)items[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// The only record here with signed and floating-point fields: config_id and wheelType are
    /// uints, item is an int read with Read_int, and num is a float passed through Read_float and
    /// write_float.
    /// </summary>
    public class turning_wheel_config_list
    {
        public uint config_id;
        public uint wheelType;
        public int item;
        public float num;

        public turning_wheel_config_list()
        {
        }

        /// <summary>
        /// item and num use their own reader calls; switching either to Read_uint would reinterpret
        /// the same bytes as a different type.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            config_id = reader.Read_uint();
            wheelType = reader.Read_uint();
            item = reader.Read_int();
            num = reader.Read_float();
        }

        /// <summary>
        /// write_int is called with an int here but with uints everywhere else; the value order
        /// still matches fromBinary.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(config_id);
            writer.write_int(wheelType);
            writer.write_int(item);
            writer.write_float(num);
        }
    }
    /// <summary>
    /// Skill id and level as two uints, id first.
    /// </summary>
    public class military_skill_info
    {
        public uint military_skill_id;
        public uint military_skill_lev;

        public military_skill_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            military_skill_id = reader.Read_uint();
            military_skill_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(military_skill_id);
            writer.write_int(military_skill_lev);
        }
    }
    /// <summary>
    /// Item type and count as two uints.
    /// </summary>
    public class mystery_store_item_list
    {
        public uint item_type;
        public uint item_num;

        public mystery_store_item_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            item_type = reader.Read_uint();
            item_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(item_type);
            writer.write_int(item_num);
        }
    }
    /// <summary>
    /// Three uints: boss_id, boss_time, stat.
    /// </summary>
    public class boss_ex_info
    {
        public uint boss_id;
        public uint boss_time;
        public uint stat;

        public boss_ex_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            boss_id = reader.Read_uint();
            boss_time = reader.Read_uint();
            stat = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(boss_id);
            writer.write_int(boss_time);
            writer.write_int(stat);
        }
    }
    /// <summary>
    /// Two uints, id then stat.
    /// </summary>
    public class reward_info
    {
        public uint id;
        public uint stat;

        public reward_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            stat = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(stat);
        }
    }
    /// <summary>
    /// The fields are declared with gift_bag_time, gift_bag_already_time and cost_diamond before
    /// items, but both methods put the items list right after gift_bag_id. The layout is id, ushort
    /// count, the items, then the three uints.
    /// </summary>
    public class flash_gift_bag_list
    {
        public uint gift_bag_id;
        public uint gift_bag_time;
        public uint gift_bag_already_time;
        public uint cost_diamond;
        public List<item_list> items = new List<item_list>();

        public flash_gift_bag_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            gift_bag_id = reader.Read_uint();
            // The list prefix follows gift_bag_id directly, before any of the time fields.
            ushort items_Len = reader.Read_ushort();
            items = new List<item_list>();
            for (int i = 0; i < items_Len; i++)
            {
                // item_list decodes itself from the same reader, so each element's size decides
                // where the next one starts.
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                items.Add(tmp);
            }
            // These three uints are read only after every item has consumed its bytes, so they are
            // found correctly only if the item decoding above matches what toBinary wrote.
            gift_bag_time = reader.Read_uint();
            gift_bag_already_time = reader.Read_uint();
            cost_diamond = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(gift_bag_id);
            // At most 65535 items fit the prefix.
            ushort items_Len = (ushort)items.Count;
            writer.write_short(items_Len);
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = (item_list)items[i];
                tmp.toBinary(writer);
            }
            // Written after the items to match the read order in fromBinary, not the declaration
            // order.
            writer.write_int(gift_bag_time);
            writer.write_int(gift_bag_already_time);
            writer.write_int(cost_diamond);
        }
    }
    /// <summary>
    /// Type and num as two uints.
    /// </summary>
    public class time_reward
    {
        public uint type;
        public uint num;

        public time_reward()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_int(num);
        }
    }
    /// <summary>
    /// Layout: ulong target_id, string target_name, uint type, uint num.
    /// </summary>
    public class guild_stone_list
    {
        public ulong target_id;
        public string target_name;
        public uint type;
        public uint num;

        public guild_stone_list()
        {
        }

        /// <summary>
        /// type and num are read after the variable-length name.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            target_id = reader.Read_ulong();
            target_name = reader.Read_str();
            type = reader.Read_uint();
            num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(target_id);
            writer.write_str(target_name);
            writer.write_int(type);
            writer.write_int(num);
        }
    }
    /// <summary>
    /// Four uints (sort, need_diamond, recharge_diamond, state), two strings (sort_desc, desc),
    /// then a counted list of item_list products. daily_acc_recharge_des uses the same layout.
    /// </summary>
    public class acc_recharge_des
    {
        public uint sort;
        public uint need_diamond;
        public uint recharge_diamond;
        public uint state;
        public string sort_desc;
        public string desc;
        public List<item_list> products = new List<item_list>();

        public acc_recharge_des()
        {
        }

        /// <summary>
        /// The products prefix follows the second string, so both strings must be decoded exactly
        /// for the count to be read from the right bytes.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            sort = reader.Read_uint();
            need_diamond = reader.Read_uint();
            recharge_diamond = reader.Read_uint();
            state = reader.Read_uint();
            sort_desc = reader.Read_str();
            desc = reader.Read_str();
            // A zero count leaves products empty.
            ushort products_Len = reader.Read_ushort();
            products = new List<item_list>();
            for (int i = 0; i < products_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                products.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(sort);
            writer.write_int(need_diamond);
            writer.write_int(recharge_diamond);
            writer.write_int(state);
            writer.write_str(sort_desc);
            writer.write_str(desc);
            // The products list must hold at most 65535 entries to fit the ushort prefix.
            ushort products_Len = (ushort)products.Count;
            writer.write_short(products_Len);
            for (int i = 0; i < products_Len; i++)
            {
                item_list tmp = (item_list)products[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Byte-for-byte the same layout as acc_recharge_des: four uints, two strings, then the
    /// products list.
    /// </summary>
    public class daily_acc_recharge_des
    {
        public uint sort;
        public uint need_diamond;
        public uint recharge_diamond;
        public uint state;
        public string sort_desc;
        public string desc;
        public List<item_list> products = new List<item_list>();

        public daily_acc_recharge_des()
        {
        }

        /// <summary>
        /// Reads the same sequence as acc_recharge_des.fromBinary.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            sort = reader.Read_uint();
            need_diamond = reader.Read_uint();
            recharge_diamond = reader.Read_uint();
            state = reader.Read_uint();
            sort_desc = reader.Read_str();
            desc = reader.Read_str();
            ushort products_Len = reader.Read_ushort();
            products = new List<item_list>();
            for (int i = 0; i < products_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                products.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(sort);
            writer.write_int(need_diamond);
            writer.write_int(recharge_diamond);
            writer.write_int(state);
            writer.write_str(sort_desc);
            writer.write_str(desc);
            // Same 16-bit cap on products as the other counted lists.
            ushort products_Len = (ushort)products.Count;
            writer.write_short(products_Len);
            for (int i = 0; i < products_Len; i++)
            {
                item_list tmp = (item_list)products[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Layout: id, sort, string tab_title, done, a counted list of raw uints (condtion), then
    /// state, then a counted list of item_list. state is declared before condtion but sent after
    /// it, between the two lists. Worked example: condtion [5, 9] and no items give id, sort,
    /// tab_title, done, 2, 5, 9, state, 0.
    /// </summary>
    public class gm_act_week_task_des
    {
        public uint id;
        public uint sort;
        public string tab_title;
        public uint done;
        public uint state;
        public List<uint> condtion = new List<uint>();
        public List<item_list> items = new List<item_list>();

        public gm_act_week_task_des()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            sort = reader.Read_uint();
            tab_title = reader.Read_str();
            done = reader.Read_uint();
            // The first count prefix directly follows done.
            ushort condtion_Len = reader.Read_ushort();
            condtion = new List<uint>();
            for (int i = 0; i < condtion_Len; i++)
            {
                // Conditions are bare uints read one per element, not nested records, so each
                // takes a single Read_uint.
                uint tmp = reader.Read_uint();
                condtion.Add(tmp);
            }
            // state is located only after all condition values, so its position moves with the
            // condition count.
            state = reader.Read_uint();
            // Second prefix, for items; it sits immediately after state.
            ushort items_Len = reader.Read_ushort();
            items = new List<item_list>();
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                items.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(sort);
            writer.write_str(tab_title);
            writer.write_int(done);
            // The condition count must fit in a ushort, like every list prefix here.
            ushort condtion_Len = (ushort)condtion.Count;
            writer.write_short(condtion_Len);
            for (int i = 0; i < condtion_Len; i++)
            {
                // Each condition is written with write_int, the counterpart of the Read_uint in
                // fromBinary.
                uint tmp = (uint)condtion[i];
                writer.write_int(tmp);
            }
            // Written between the two lists, matching the read order.
            writer.write_int(state);
            ushort items_Len = (ushort)items.Count;
            writer.write_short(items_Len);
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = (item_list)items[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Four uints: id, done, state, current_fetched.
    /// </summary>
    public class barrier_rewards_des
    {
        public uint id;
        public uint done;
        public uint state;
        public uint current_fetched;

        public barrier_rewards_des()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            done = reader.Read_uint();
            state = reader.Read_uint();
            current_fetched = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(done);
            writer.write_int(state);
            writer.write_int(current_fetched);
        }
    }
    /// <summary>
    /// Three uints (id, need_cost, state) followed by a counted item_list. daily_acc_cost_des
    /// shares this layout exactly.
    /// </summary>
    public class acc_cost_des
    {
        public uint id;
        public uint need_cost;
        public uint state;
        public List<item_list> items = new List<item_list>();

        public acc_cost_des()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            need_cost = reader.Read_uint();
            state = reader.Read_uint();
            // The item count follows state directly.
            ushort items_Len = reader.Read_ushort();
            items = new List<item_list>();
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                items.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(need_cost);
            writer.write_int(state);
            // Items are capped at 65535 by the ushort prefix.
            ushort items_Len = (ushort)items.Count;
            writer.write_short(items_Len);
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = (item_list)items[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Same layout as acc_cost_des: three uints then a counted item list.
    /// </summary>
    public class daily_acc_cost_des
    {
        public uint id;
        public uint need_cost;
        public uint state;
        public List<item_list> items = new List<item_list>();

        public daily_acc_cost_des()
        {
        }

        /// <summary>
        /// Reads id, need_cost and state before the items prefix, as acc_cost_des does.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            need_cost = reader.Read_uint();
            state = reader.Read_uint();
            ushort items_Len = reader.Read_ushort();
            items = new List<item_list>();
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                items.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(need_cost);
            writer.write_int(state);
            ushort items_Len = (ushort)items.Count;
            writer.write_short(items_Len);
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = (item_list)items[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Layout: id, state, string tab_title, max_times, exchange_times, then two counted item_list
    /// lists back to back, src_items first, each with its own ushort prefix.
    /// </summary>
    public class gm_act_exchange_des
    {
        public uint id;
        public uint state;
        public string tab_title;
        public uint max_times;
        public uint exchange_times;
        public List<item_list> src_items = new List<item_list>();
        public List<item_list> exchange_items = new List<item_list>();

        public gm_act_exchange_des()
        {
        }

        /// <summary>
        /// The two lists are independent; each prefix gives only its own list's length.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            state = reader.Read_uint();
            tab_title = reader.Read_str();
            max_times = reader.Read_uint();
            exchange_times = reader.Read_uint();
            ushort src_items_Len = reader.Read_ushort();
            src_items = new List<item_list>();
            for (int i = 0; i < src_items_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                src_items.Add(tmp);
            }
            // The second prefix follows the last source item, or the first prefix directly when
            // src_items is empty.
            ushort exchange_items_Len = reader.Read_ushort();
            exchange_items = new List<item_list>();
            for (int i = 0; i < exchange_items_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                exchange_items.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(state);
            writer.write_str(tab_title);
            writer.write_int(max_times);
            writer.write_int(exchange_times);
            // Source items are written before exchange items; reversing the two blocks would make
            // fromBinary fill each list with the other's entries.
            ushort src_items_Len = (ushort)src_items.Count;
            writer.write_short(src_items_Len);
            for (int i = 0; i < src_items_Len; i++)
            {
                item_list tmp = (item_list)src_items[i];
                tmp.toBinary(writer);
            }
            // Each list is capped separately at 65535 entries.
            ushort exchange_items_Len = (ushort)exchange_items.Count;
            writer.write_short(exchange_items_Len);
            for (int i = 0; i < exchange_items_Len; i++)
            {
                item_list tmp = (item_list)exchange_items[i];
                tmp.toBinary(writer);
            }
        }
    }
    /// <summary>
    /// Layout: id, client_id, sort, string tab_title, a counted item_list, then six uints
    /// (original_price, present_price, cost_score, limit, left_times, state). The list sits in the
    /// middle, not at the end as declared.
    /// </summary>
    public class gm_act_sale_des
    {
        public uint id;
        public uint client_id;
        public uint sort;
        public string tab_title;
        public uint original_price;
        public uint present_price;
        public uint cost_score;
        public uint limit;
        public uint left_times;
        public uint state;
        public List<item_list> items = new List<item_list>();

        public gm_act_sale_des()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            client_id = reader.Read_uint();
            sort = reader.Read_uint();
            tab_title = reader.Read_str();
            // The items prefix follows tab_title directly.
            ushort items_Len = reader.Read_ushort();
            items = new List<item_list>();
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = new item_list();
                tmp.fromBinary(reader);
                items.Add(tmp);
            }
            // The six trailing uints are read only after every item, so their positions depend on
            // the item decoding.
            original_price = reader.Read_uint();
            present_price = reader.Read_uint();
            cost_score = reader.Read_uint();
            limit = reader.Read_uint();
            left_times = reader.Read_uint();
            state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(client_id);
            writer.write_int(sort);
            writer.write_str(tab_title);
            // At most 65535 items can be announced by the prefix.
            ushort items_Len = (ushort)items.Count;
            writer.write_short(items_Len);
            for (int i = 0; i < items_Len; i++)
            {
                item_list tmp = (item_list)items[i];
                tmp.toBinary(writer);
            }
            // The prices and counters go after the items, matching fromBinary.
            writer.write_int(original_price);
            writer.write_int(present_price);
            writer.write_int(cost_score);
            writer.write_int(limit);
            writer.write_int(left_times);
            writer.write_int(state);
        }
    }
    /// <summary>
    /// Layout: uint type, two strings (tab_title, desc), then uint discount, which is read only
    /// after both strings.
    /// </summary>
    public class gm_act_discount_des
    {
        public uint type;
        public string tab_title;
        public string desc;
        public uint discount;

        public gm_act_discount_des()
        {
        }

        /// <summary>
        /// discount's position depends on both preceding strings being decoded to their exact
        /// length.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            tab_title = reader.Read_str();
            desc = reader.Read_str();
            discount = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_str(tab_title);
            writer.write_str(desc);
            writer.write_int(discount);
        }
    }
}
