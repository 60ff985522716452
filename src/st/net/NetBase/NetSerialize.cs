/*
 * Defines the network record types, each a set of public fields with a fromBinary method that
 * fills them from a ByteReader and a toBinary method that writes them to a ByteWriter. The byte
 * layout is defined only by the order of those calls: no field carries a tag or length, so a
 * record round-trips only while both methods list the same fields, with the same widths, in the
 * same order. Nested lists go out as a ushort count followed by each element's own record, and
 * pet_info, update_mails, guild_copy_list and guild_copy_trophy_list hand each element to that
 * element type's own fromBinary or toBinary. A record carries no version, so one misplaced or
 * mis-sized field shifts every later read on the same reader.
 */
namespace st.net.NetBase
{
    using System.Collections.Generic;

    /// <summary>
    /// One dropped item: an index, the ulong of whoever owns it, its type and count, and its drop
    /// point as three floats.
    /// </summary>
    public class drop_des
    {
        //道具掉落
        public uint id;                        //掉落道具索引

        public ulong owner;                    //掉落道具属于谁

        public uint type;                        //掉落道具类型

        public uint num;                        //道具数量

        public float x;                        //掉落点x

        public float y;                        //掉落点y

        public float z;                        //掉落点z

        public drop_des()
        {
        }

        /// <summary>
        /// Reads the seven fields in the fixed order id, owner, type, num, x, y, z. owner is the
        /// only 64-bit read, so reading it with Read_uint would leave four of its bytes to be taken
        /// as type and misplace every field after it.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();

            owner = reader.Read_ulong();

            type = reader.Read_uint();

            num = reader.Read_uint();

            x = reader.Read_float();

            y = reader.Read_float();

            z = reader.Read_float();
        }

        /// <summary>
        /// Mirrors fromBinary line for line: each Read_uint pairs with a write_int, the one
        /// Read_ulong with write_long, and the three Read_float calls with write_float, in the same
        /// sequence.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.id);

            writer.write_long(this.owner);

            writer.write_int(this.type);

            writer.write_int(this.num);

            writer.write_float(this.x);

            writer.write_float(this.y);

            writer.write_float(this.z);
        }
    }

    //属性列表
    public class property_list
    {
        /// <summary>
        /// Both values travel as unsigned ints, id first; the meaning of propertyVal is tied to
        /// propertyId, so the two must stay adjacent and in this order.
        /// </summary>
        public uint propertyId;                        //属性ID

        public uint propertyVal;                    //属性值

        public property_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            propertyId = reader.Read_uint();

            propertyVal = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.propertyId);

            writer.write_int(this.propertyVal);
        }
    }

    //角色技能
    public class normal_skill_list
    {
        public uint skill_id;                    //技能ID

        public uint skill_lev;                    //技能等级

        public uint rune_one;                    //第一颗技能符印

        public uint rune_two;                    //第二颗技能符印

        public uint rune_three;                    //第三颗技能符印

        public uint rune_four;                    //第四颗技能符印

        public uint rune_five;                    //第五颗技能符印

        public uint rune_six;                    //第六颗技能符印

        public uint rune_use;                    //当前技能时使用

        public normal_skill_list()
        {
        }

        /// <summary>
        /// Reads nine unsigned values: id, level, the six rune slots in order one to six, then
        /// rune_use. Slots are known only by position, so swapping two lines here silently swaps
        /// which slot the peer sees.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            skill_id = reader.Read_uint();

            skill_lev = reader.Read_uint();

            rune_one = reader.Read_uint();

            rune_two = reader.Read_uint();

            rune_three = reader.Read_uint();

            rune_four = reader.Read_uint();

            rune_five = reader.Read_uint();

            rune_six = reader.Read_uint();

            rune_use = reader.Read_uint();
        }

        /// <summary>
        /// Must write the same nine values in the same order as fromBinary, with rune_use last.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.skill_id);

            writer.write_int(this.skill_lev);

            writer.write_int(this.rune_one);

            writer.write_int(this.rune_two);

            writer.write_int(this.rune_three);

            writer.write_int(this.rune_four);

            writer.write_int(this.rune_five);

            writer.write_int(this.rune_six);

            writer.write_int(this.rune_use);
        }
    }

    //角色掌握职业技能
    public class mastery_list
    {
        public uint mastery_id;                //掌握的职业技能

        public uint mastery_lev;            //掌握的职业技能等级

        public mastery_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            mastery_id = reader.Read_uint();

            mastery_lev = reader.Read_uint();
        }

        /// <summary>
        /// Id then level, both unsigned ints, matching the order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.mastery_id);

            writer.write_int(this.mastery_lev);
        }
    }

    //装备列表
    public class usr_equip_list
    {
        public ulong uid;                        //装备UID

        public uint equip_id;                    //装备模板ID

        public usr_equip_list()
        {
        }

        /// <summary>
        /// uid is read first as a ulong, then the template id as a uint; a peer that sends them the
        /// other way round would produce a wrong uid here.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();

            equip_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);

            writer.write_int(this.equip_id);
        }
    }

    //装备模板ID列表
    public class equip_id_list
    {
        public uint equip_id;                    //装备模板ID

        public equip_id_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            equip_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.equip_id);
        }
    }

    //装备模板ID列表
    public class equip_id_state_list
    {
        public uint equip_id;                    //装备模板ID

        public uint equip_state;                //穿装状态,0未穿装,1已穿装

        public equip_id_state_list()
        {
        }

        /// <summary>
        /// Reads the template id and its worn state as two unsigned ints; the value of equip_state
        /// is passed through as received and is not checked here.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            equip_id = reader.Read_uint();

            equip_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.equip_id);

            writer.write_int(this.equip_state);
        }
    }

    //宠物信息
    public class pet_info
    {
        public uint config_id;                    //宠物配置ID

        public uint state;                        //参战状态

        public uint time_len;                    //持续时间

        public uint fighting;                    //宠物战力

        public uint prop1;                        //属性类型1

        public uint value1;                        //属性值1

        public uint prop2;                        //属性类型2

        public uint value2;                        //属性值2

        public uint prop3;                        //属性类型3

        public uint value3;                        //属性值3

        public uint prop4;                        //属性类型4

        public uint value4;                        //属性值4

        /// <summary>
        /// Starts as an empty list so toBinary on a freshly built instance writes a count of zero;
        /// fromBinary replaces this list in any case.
        /// </summary>
        public List<pet_skill_books> books = new List<pet_skill_books>();                //宠物技能书

        public pet_info()
        {
        }

        /// <summary>
        /// Reads twelve unsigned ints, id, state, duration, power and four type/value pairs in
        /// order prop1, value1 up to prop4, value4, then the book list.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            config_id = reader.Read_uint();

            state = reader.Read_uint();

            time_len = reader.Read_uint();

            fighting = reader.Read_uint();

            prop1 = reader.Read_uint();

            value1 = reader.Read_uint();

            prop2 = reader.Read_uint();

            value2 = reader.Read_uint();

            prop3 = reader.Read_uint();

            value3 = reader.Read_uint();

            prop4 = reader.Read_uint();

            value4 = reader.Read_uint();

            // The number of books comes first as a ushort, so at most 65535 can be described; for
            // example a count of 2 makes the loop below read two id/book pairs, and a count of 0
            // leaves books empty.
            ushort arrSize_books = reader.Read_ushort();
            // A fresh list is built rather than cleared, so reading into a reused pet_info never
            // piles new books on top of old ones, and a list a caller obtained earlier keeps its
            // previous contents.
            books = new List<pet_skill_books>();
            for (int i=0; i<arrSize_books; i++)
            {
                pet_skill_books tmp = new pet_skill_books();
                // Each book reads its own two fields from the shared reader, which advances it to
                // the next book or, after the last, to whatever follows the pet record.
                tmp.fromBinary(reader);
                books.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.config_id);

            writer.write_int(this.state);

            writer.write_int(this.time_len);

            writer.write_int(this.fighting);

            writer.write_int(this.prop1);

            writer.write_int(this.value1);

            writer.write_int(this.prop2);

            writer.write_int(this.value2);

            writer.write_int(this.prop3);

            writer.write_int(this.value3);

            writer.write_int(this.prop4);

            writer.write_int(this.value4);

            // The cast keeps only the low 16 bits of Count; with 65537 books the header says 1,
            // and since the loop is bounded by that same value only the first book is written, so
            // header and payload stay in agreement.
            ushort arrSize_books = (ushort)books.Count;
            // Pairs with Read_ushort in fromBinary; books must be non-null at this point because
            // Count is read directly.
            writer.write_short(arrSize_books);
            for (int i=0; i<arrSize_books; i++)
            {
                pet_skill_books tmp = books[i];
                tmp.toBinary(writer);
            }
        }
    }

    //宠物技能书信息
    public class pet_skill_books
    {
        public uint id;                            //技能ID

        public uint book;                        //技能书ID

        public pet_skill_books()
        {
        }

        /// <summary>
        /// Skill id first, then the book id, both unsigned ints.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();

            book = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.id);

            writer.write_int(this.book);
        }
    }

    //宠物收集
    public class pet_coll_info
    {
        public uint config_id;                    //宠物配置ID

        public uint coll_num;                    //收集数量

        public pet_coll_info()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            config_id = reader.Read_uint();

            coll_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.config_id);

            writer.write_int(this.coll_num);
        }
    }

    //宠物
    public class pet_list
    {
        public ulong uid;                        //宠物UID

        public uint pet_id;                        //宠物模板ID

        public uint pet_type;                    //宠物类型1.坐骑宠物 2.外显宠物

        public pet_list()
        {
        }

        /// <summary>
        /// Reads the uid as a ulong, then template id and pet type as unsigned ints; pet_type is
        /// passed through unchecked.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();

            pet_id = reader.Read_uint();

            pet_type = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);

            writer.write_int(this.pet_id);

            writer.write_int(this.pet_type);
        }
    }

    //回收
    public class recycle_list
    {
        public uint item_id;                    //物品ID

        public uint item_num;                    //物品数量

        public recycle_list()
        {
        }

        /// <summary>
        /// Item id before quantity, both unsigned ints, in the order toBinary writes them.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            item_id = reader.Read_uint();

            item_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.item_id);

            writer.write_int(this.item_num);
        }
    }

    //活动
    public class activity_info
    {
        public uint activity_id;                //活动ID

        public uint activity_time;                //活动开始时间

        public uint activity_status;            //活动开启状态

        //1:目标未开启
        //2:目标开启
        //3:目标结束
        //4:领奖未开启
        //5:领奖开启
        //6:领奖结束
            public activity_info()
        {
        }

        /// <summary>
        /// Id, time, then status, each an unsigned int; status is stored as received without
        /// checking it against the listed codes.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            activity_id = reader.Read_uint();

            activity_time = reader.Read_uint();

            activity_status = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.activity_id);

            writer.write_int(this.activity_time);

            writer.write_int(this.activity_status);
        }
    }

    //转生任务
    public class relife_task_info
    {
        public uint task_id;                    //任务ID

        public uint task_num;                    //任务条件

        public uint task_status;                //任务状态

        //1:任务未接取
        //2:任务进行中
        //3:任务完成，可领奖
        //4:任务领奖完成
        public relife_task_info()
        {
        }

        /// <summary>
        /// Id, condition, then status as three unsigned ints; task_status is not range-checked, so
        /// an out-of-list value is kept as is.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            task_id = reader.Read_uint();

            task_num = reader.Read_uint();

            task_status = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.task_id);

            writer.write_int(this.task_num);

            writer.write_int(this.task_status);
        }
    }

    //好友信息
    public class friends_info
    {
        public ulong uid;                        //UID

        public uint time;                        //时间

        public uint lev;                        //等级

        public uint vip;                        //VIP等级

        public uint camp;                        //国家

        public uint prof;                        //职业

        public string name;                        //名字

        public uint state;                        //状态

        public uint scene_id;                    //在线玩家的场景号

        public byte fp_get_flag;                //可领取1, 不可领取0

        public byte fp_give_flag;                //可赠送1, 不可赠送0

        public uint last_logout_time;            //上次的登出时间

        public uint headid;                        //头像ID

        public friends_info()
        {
        }

        /// <summary>
        /// Mixes widths: a ulong uid, unsigned ints, one string, and two single-byte flags; each
        /// read must match the width written in toBinary or every later field is taken from the
        /// wrong bytes.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();

            time = reader.Read_uint();

            lev = reader.Read_uint();

            vip = reader.Read_uint();

            camp = reader.Read_uint();

            prof = reader.Read_uint();

            // The string's length is set by what write_str produced, so the offset of state and
            // everything after it depends on the encoded name.
            name = reader.Read_str();

            state = reader.Read_uint();

            scene_id = reader.Read_uint();

            // These two flags are single bytes, not uints, so the next uint read starts two bytes
            // after the first flag.
            fp_get_flag = reader.Read_byte();

            fp_give_flag = reader.Read_byte();

            last_logout_time = reader.Read_uint();

            headid = reader.Read_uint();
        }

        /// <summary>
        /// Writes the thirteen fields in the same order and widths as fromBinary, including
        /// write_byte for both flags.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);

            writer.write_int(this.time);

            writer.write_int(this.lev);

            writer.write_int(this.vip);

            writer.write_int(this.camp);

            writer.write_int(this.prof);

            writer.write_str(this.name);

            writer.write_int(this.state);

            writer.write_int(this.scene_id);

            writer.write_byte(this.fp_get_flag);

            writer.write_byte(this.fp_give_flag);

            writer.write_int(this.last_logout_time);

            writer.write_int(this.headid);
        }
    }

    //玩家申请信息
    public class apply_info
    {
        public ulong uid;                        //UID

        public uint relife_time;                    //转生次数

        public string name;                        //名字

        public uint lev;                        //等级

        public uint headid;                        //头像ID

        public uint prof;                        //职业

        public uint time;                    //上线时间
        public apply_info()
        {
        }

        /// <summary>
        /// The string here sits between relife_time and lev, a different position from
        /// friends_info, so the two records cannot be read with each other's method even though
        /// they share several fields.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();

            relife_time = reader.Read_uint();

            name = reader.Read_str();

            lev = reader.Read_uint();

            headid = reader.Read_uint();

            prof = reader.Read_uint();

            time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);

            writer.write_int(this.relife_time);

            writer.write_str(this.name);

            writer.write_int(this.lev);

            writer.write_int(this.headid);

            writer.write_int(this.prof);

            writer.write_int(this.time);
        }
    }

    //物品
    public class item_list
    {
        public uint item_id;                    //物品id

        public uint item_num;                    //物品数量

        public uint item_lev;                    //物品强化等级

        public item_list()
        {
        }

        /// <summary>
        /// Id, quantity and enhancement level as three unsigned ints; update_mails reads its
        /// attachments through this method.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            item_id = reader.Read_uint();

            item_num = reader.Read_uint();

            item_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.item_id);

            writer.write_int(this.item_num);

            writer.write_int(this.item_lev);
        }
    }

    //扫荡，副本
    public class copy_times
    {
        public uint group_id;                    //副本或活动ID

        public uint buy_times;                    //已购买次数

        public uint next_recover_time;            //减次数到下一个恢复的时间

        public uint times;                    //还有多少次

        public ulong my_history_record;        //历史记录
        public copy_times()
        {
        }

        /// <summary>
        /// Four unsigned ints followed by my_history_record, the only 64-bit field, which comes
        /// last.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            group_id = reader.Read_uint();

            buy_times = reader.Read_uint();

            next_recover_time = reader.Read_uint();

            times = reader.Read_uint();

            my_history_record = reader.Read_ulong();
        }

        /// <summary>
        /// my_history_record goes out with write_long to match the Read_ulong that reads it.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.group_id);

            writer.write_int(this.buy_times);

            writer.write_int(this.next_recover_time);

            writer.write_int(this.times);

            writer.write_long(this.my_history_record);
        }
    }

    //通用排行榜
    public class common_rank
    {
        public uint rank;                        //排行

        public ulong uid;                        //uid

        public string name;                        //name

        public uint data;                        //其他排行数据
        public common_rank()
        {
        }

        /// <summary>
        /// Rank, then the ulong uid, then the name string, then data; data's offset depends on the
        /// name's encoded length.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            rank = reader.Read_uint();

            uid = reader.Read_ulong();

            name = reader.Read_str();

            data = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.rank);

            writer.write_long(this.uid);

            writer.write_str(this.name);

            writer.write_int(this.data);
        }
    }

    //获胜列表
    public class get_success_list
    {
        public uint time;                    //时间

        public ulong success_action;        //胜利行为

        public ulong success_data;            //数据

        public ulong success_data2;            //数据2
        public get_success_list()
        {
        }

        /// <summary>
        /// One unsigned time followed by three ulong values in order action, data, data2.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            time = reader.Read_uint();

            success_action = reader.Read_ulong();

            success_data = reader.Read_ulong();

            success_data2 = reader.Read_ulong();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.time);

            writer.write_long(this.success_action);

            writer.write_long(this.success_data);

            writer.write_long(this.success_data2);
        }
    }

    //公会成员相关
    public class guild_members_entry_list
    {
        public ulong uid;                                //uid

        public string name;                                //名字

        public uint lev;                            //等级

        public uint prof;                            //职业

        public uint head_id;                                //头像

        public uint fighting;                              //战力
        public guild_members_entry_list()
        {
        }

        /// <summary>
        /// uid, name string, then four unsigned ints; as in common_rank, fields after the name
        /// shift with its encoded length.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();

            name = reader.Read_str();

            lev = reader.Read_uint();

            prof = reader.Read_uint();

            head_id = reader.Read_uint();

            fighting = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);

            writer.write_str(this.name);

            writer.write_int(this.lev);

            writer.write_int(this.prof);

            writer.write_int(this.head_id);

            writer.write_int(this.fighting);
        }
    }

    //称号
    public class title_obj
    {
        public ushort title;                    //称号ID

        public uint lasttime;                    //有效时间
        public title_obj()
        {
        }

        /// <summary>
        /// title is the only ushort field outside the list headers; it must stay paired with
        /// write_short in toBinary, since reading it with Read_uint would also swallow part of
        /// lasttime.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            title = reader.Read_ushort();

            lasttime = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_short(this.title);

            writer.write_int(this.lasttime);
        }
    }

    //ID列表
    public class id_list
    {
        public uint id;                            // id索引

        public id_list()
        {
        }

        /// <summary>
        /// A single unsigned int; the record exists so ids can be sent through the same fromBinary
        /// and toBinary pattern as other records.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.id);
        }
    }

    //邮件更新
    public class update_mails
    {
        public uint mail_id;                    //邮件ID

        public List<item_list> items = new List<item_list>();                    //附件列表
        public update_mails()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            mail_id = reader.Read_uint();

            // Attachment count is a ushort header; a count of 0 gives an empty items list and the
            // loop body never runs.
            ushort arrSize_items = reader.Read_ushort();
            // Replaced rather than cleared, so a reused update_mails holds only the attachments of
            // the latest read.
            items = new List<item_list>();
            for (int i=0; i<arrSize_items; i++)
            {
                item_list tmp = new item_list();
                // Each attachment reads its three unsigned ints through item_list.fromBinary
                // before the next is built.
                tmp.fromBinary(reader);
                items.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.mail_id);

            // Only the low 16 bits of Count survive the cast, and the loop is bounded by the cast
            // value, so header and written attachments always agree in number; items must be
            // non-null here.
            ushort arrSize_items = (ushort)items.Count;
            writer.write_short(arrSize_items);
            for (int i=0; i<arrSize_items; i++)
            {
                item_list tmp = items[i];
                tmp.toBinary(writer);
            }
        }
    }

    //Monsterid与unitid对应关系
    public class monster_affiliation
    {
        public uint monster_id;                    //monsterid

        public ulong owner_id;                    //unitid
        public monster_affiliation()
        {
        }

        /// <summary>
        /// Monster id as an unsigned int first, then the owner as a ulong.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            monster_id = reader.Read_uint();

            owner_id = reader.Read_ulong();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.monster_id);

            writer.write_long(this.owner_id);
        }
    }

    /// <summary>
    /// A guild instance's state, the fastest-clear record and a ranking list whose guild_ranklist
    /// elements read and write themselves through their own methods.
    /// </summary>
    public class guild_copy_list
    {
        public uint scene_id;                                //地图ID

        public uint copy_id;                                //副本ID

        public uint copy_step;                                //副本进度

        public uint damage;                                    //公会造成伤害

        public uint remaining_time;                            //剩余时间

        public uint open_state;                                //副本开启状态

        public uint is_open_scene;                            //0 结算后主场景状态   1 副本开启状态 

        public string fast_server_name;                        //最快击杀服名字

        public string fast_guild_name;                         //最快击杀公会名字

        public uint fast_guild_progress;                       //最快击杀进度

        public List<guild_ranklist> rank_list = new List<guild_ranklist>();                //排行列表
        public guild_copy_list()
        {
        }

        /// <summary>
        /// Seven unsigned ints, two strings, one more unsigned int, then the ranking list header
        /// and entries, in that fixed order.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            scene_id = reader.Read_uint();

            copy_id = reader.Read_uint();

            copy_step = reader.Read_uint();

            damage = reader.Read_uint();

            remaining_time = reader.Read_uint();

            open_state = reader.Read_uint();

            is_open_scene = reader.Read_uint();

            // Two strings back to back: where fast_guild_name starts depends on how many bytes the
            // server name took, and fast_guild_progress shifts with both.
            fast_server_name = reader.Read_str();

            fast_guild_name = reader.Read_str();

            fast_guild_progress = reader.Read_uint();

            // The ranking list size comes in as a ushort, so a zero leaves rank_list empty and the
            // next read starts after this record.
            ushort arrSize_rank_list = reader.Read_ushort();
            // A new list each read, so earlier entries never remain in a reused guild_copy_list.
            rank_list = new List<guild_ranklist>();
            for (int i=0; i<arrSize_rank_list; i++)
            {
                guild_ranklist tmp = new guild_ranklist();
                tmp.fromBinary(reader);
                rank_list.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.scene_id);

            writer.write_int(this.copy_id);

            writer.write_int(this.copy_step);

            writer.write_int(this.damage);

            writer.write_int(this.remaining_time);

            writer.write_int(this.open_state);

            writer.write_int(this.is_open_scene);

            writer.write_str(this.fast_server_name);

            writer.write_str(this.fast_guild_name);

            writer.write_int(this.fast_guild_progress);

            // Truncated to 16 bits like every list count in this file; the loop uses the truncated
            // value, keeping the header and the entries written consistent. rank_list must not be
            // null.
            ushort arrSize_rank_list = (ushort)rank_list.Count;
            writer.write_short(arrSize_rank_list);
            for (int i=0; i<arrSize_rank_list; i++)
            {
                guild_ranklist tmp = rank_list[i];
                tmp.toBinary(writer);
            }
        }
    }

    /// <summary>
    /// Pairs a scene id with a list whose field is named after its element type guild_trophy_list.
    /// Under C# lookup rules the name means the type where a type is expected, as in the generic
    /// argument, new guild_trophy_list() and the local declarations, and means the field in
    /// expressions such as Add, Count and indexing.
    /// </summary>
    public class guild_copy_trophy_list
    {
        public uint scene_id;                                //地图ID

        public List<guild_trophy_list> guild_trophy_list = new List<guild_trophy_list>();                //掉落列表
        public guild_copy_trophy_list()
        {
        }

        public void fromBinary(ByteReader reader)
        {
            scene_id = reader.Read_uint();

            // Count header as a ushort, followed by that many elements each read by the element
            // type's own fromBinary.
            ushort arrSize_guild_trophy_list = reader.Read_ushort();
            // Builds the replacement list assigned to the field, discarding any trophies from an
            // earlier read.
            guild_trophy_list = new List<guild_trophy_list>();
            for (int i=0; i<arrSize_guild_trophy_list; i++)
            {
                guild_trophy_list tmp = new guild_trophy_list();
                tmp.fromBinary(reader);
                guild_trophy_list.Add(tmp);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.scene_id);

            // Reads Count from the field, which must be non-null; the ushort cast and loop bound
            // keep header and written elements in agreement.
            ushort arrSize_guild_trophy_list = (ushort)guild_trophy_list.Count;
            writer.write_short(arrSize_guild_trophy_list);
            for (int i=0; i<arrSize_guild_trophy_list; i++)
            {
                guild_trophy_list tmp = guild_trophy_list[i];
                tmp.toBinary(writer);
            }
        }
    }

}
