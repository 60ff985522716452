/*
 * Decodes and encodes three message bodies: a treasure-hunt activity snapshot, a list of win
 * records and a turntable draw result. In each class, fromBinary walks a ByteReader over the
 * received bytes, and toBinary fills a fresh ByteWriter in exactly the same field order, so the
 * two methods must always be changed together. Scalar fields come first. Each list follows as a
 * ushort count and then that many elements. Every element decodes or encodes itself on the shared
 * reader or writer, which moves the position forward for the next field.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The treasure-hunt snapshot has eight scalars (two times, a description, rank, two counters and
/// two costs) followed by six count-prefixed lists, in the one order that fromBinary and toBinary
/// share.
/// </summary>
public class pt_gm_act_treasure_f123 : Pt
{

    //活动起始时间
    public uint startTime;
    //活动结束时间
    public uint endTime;
    //活动描述
    public string desc;
    //积分冲榜榜，我的名次
    public uint my_rank;
    //积分冲榜榜，我今天寻宝次数
    public uint my_times;
    //积分冲榜榜，今天公告次数
    public uint all_times;
    //单次寻宝消费
    public uint one_times_cost;
    //十次寻宝消费
    public uint ten_times_cost;
    //单次寻宝可获得奖励列表
    public List<item_list> one_times_items = new List<item_list>();
    //十次寻宝可获得奖励列表
    public List<item_list> ten_times_items = new List<item_list>();
    //随机品质物品
    public List<item_list> rand_items = new List<item_list>();
    //兑换信息，已兑换过的不再出现
    public List<treasure_exchange_des> exchange = new List<treasure_exchange_des>();
    //排名奖励信息
    public List<treasure_rank_reward_des> rank_reward = new List<treasure_rank_reward_des>();
    //排行榜
    public List<treasure_ranking_des> ranking_list = new List<treasure_ranking_des>();


    /// <summary>
    /// The constructor fixes the message Id. createNew returns a blank instance with the same Id,
    /// where the lists are empty and desc is null until fromBinary runs.
    /// </summary>
    public pt_gm_act_treasure_f123() { Id = 61731; }
    public override Pt createNew() { return new pt_gm_act_treasure_f123(); }
    public override void fromBinary(byte[] binary)
    {
        // The reader is stored on the instance, and each nested element's fromBinary reads from
        // this same reader. Because the read position carries across scalars and lists, any change
        // to the field order breaks every field after it.
        reader = new ByteReader(binary);
        this.startTime = reader.Read_uint();
        this.endTime = reader.Read_uint();
        this.desc = reader.Read_str();
        this.my_rank = reader.Read_uint();
        this.my_times = reader.Read_uint();
        this.all_times = reader.Read_uint();
        this.one_times_cost = reader.Read_uint();
        this.ten_times_cost = reader.Read_uint();

        // Each list is preceded by a ushort count, so a decoded list has at most 65535 entries. A
        // count of 0 gives an empty list, not null. For example, a count of 2 followed by two
        // item_list encodings gives one_times_items two entries, in wire order.
        ushort n_one_times_items = reader.Read_ushort();
        // The list is replaced rather than appended to, so decoding into a reused instance
        // discards its earlier contents.
        this.one_times_items = new List<item_list>();
        for (int i = 0; i < n_one_times_items; i++)
        {
            item_list tmp = new item_list();
            tmp.fromBinary(reader);
            this.one_times_items.Add(tmp);
        }

        ushort n_ten_times_items = reader.Read_ushort();
        this.ten_times_items = new List<item_list>();
        for (int i = 0; i < n_ten_times_items; i++)
        {
            item_list tmp = new item_list();
            tmp.fromBinary(reader);
            this.ten_times_items.Add(tmp);
        }

        ushort n_rand_items = reader.Read_ushort();
        this.rand_items = new List<item_list>();
        for (int i = 0; i < n_rand_items; i++)
        {
            item_list tmp = new item_list();
            tmp.fromBinary(reader);
            this.rand_items.Add(tmp);
        }

        // exchange, rank_reward and ranking_list use the same count-then-elements pattern with
        // their own element types. Their position after rand_items must match toBinary.
        ushort n_exchange = reader.Read_ushort();
        this.exchange = new List<treasure_exchange_des>();
        for (int i = 0; i < n_exchange; i++)
        {
            treasure_exchange_des tmp = new treasure_exchange_des();
            tmp.fromBinary(reader);
            this.exchange.Add(tmp);
        }

        ushort n_rank_reward = reader.Read_ushort();
        this.rank_reward = new List<treasure_rank_reward_des>();
        for (int i = 0; i < n_rank_reward; i++)
        {
            treasure_rank_reward_des tmp = new treasure_rank_reward_des();
            tmp.fromBinary(reader);
            this.rank_reward.Add(tmp);
        }

        ushort n_ranking_list = reader.Read_ushort();
        this.ranking_list = new List<treasure_ranking_des>();
        for (int i = 0; i < n_ranking_list; i++)
        {
            treasure_ranking_des tmp = new treasure_ranking_des();
            tmp.fromBinary(reader);
            this.ranking_list.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        // Each call creates a new ByteWriter, so each call produces an independent encoding of the
        // current field values.
        writer = new ByteWriter();
        // uint fields are written with write_int and read back with Read_uint, one position for
        // one position.
        writer.write_int(this.startTime);
        writer.write_int(this.endTime);
        writer.write_str(this.desc);
        writer.write_int(this.my_rank);
        writer.write_int(this.my_times);
        writer.write_int(this.all_times);
        writer.write_int(this.one_times_cost);
        writer.write_int(this.ten_times_cost);

        // Count is cast to ushort before writing. With more than 65535 entries the cast wraps
        // (65536 becomes 0), and the loop writes only as many elements as the wrapped count, so
        // the count still matches the elements written.
        ushort n_one_times_items = (ushort)this.one_times_items.Count;
        writer.write_short(n_one_times_items);
        for (int i = 0; i < n_one_times_items; i++)
        {
            item_list tmp = this.one_times_items[i];
            tmp.toBinary(writer);
        }

        ushort n_ten_times_items = (ushort)this.ten_times_items.Count;
        writer.write_short(n_ten_times_items);
        for (int i = 0; i < n_ten_times_items; i++)
        {
            item_list tmp = this.ten_times_items[i];
            tmp.toBinary(writer);
        }

        ushort n_rand_items = (ushort)this.rand_items.Count;
        writer.write_short(n_rand_items);
        for (int i = 0; i < n_rand_items; i++)
        {
            item_list tmp = this.rand_items[i];
            tmp.toBinary(writer);
        }

        ushort n_exchange = (ushort)this.exchange.Count;
        writer.write_short(n_exchange);
        for (int i = 0; i < n_exchange; i++)
        {
            treasure_exchange_des tmp = this.exchange[i];
            tmp.toBinary(writer);
        }

        ushort n_rank_reward = (ushort)this.rank_reward.Count;
        writer.write_short(n_rank_reward);
        for (int i = 0; i < n_rank_reward; i++)
        {
            treasure_rank_reward_des tmp = this.rank_reward[i];
            tmp.toBinary(writer);
        }

        ushort n_ranking_list = (ushort)this.ranking_list.Count;
        writer.write_short(n_ranking_list);
        for (int i = 0; i < n_ranking_list; i++)
        {
            treasure_ranking_des tmp = this.ranking_list[i];
            tmp.toBinary(writer);
        }


        // Returns the accumulated bytes: the eight scalars followed by the six count-prefixed
        // lists.
        return writer.data;
    }

}

/// <summary>
/// The win-record message is a type selector followed by a counted list of records.
/// </summary>
public class pt_gm_act_treasure_record_f124 : Pt
{

    //0:个人中奖记录，1:全服中奖记录
    public uint type;
    //中奖记录
    public List<treasure_record_des> records = new List<treasure_record_des>();


    public pt_gm_act_treasure_record_f124() { Id = 61732; }
    public override Pt createNew() { return new pt_gm_act_treasure_record_f124(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // type is kept exactly as read. Values other than 0 or 1 are not rejected here.
        this.type = reader.Read_uint();

        // Example: type 1 followed by count 3 decodes three treasure_record_des entries in wire
        // order.
        ushort n_records = reader.Read_ushort();
        this.records = new List<treasure_record_des>();
        for (int i = 0; i < n_records; i++)
        {
            treasure_record_des tmp = new treasure_record_des();
            tmp.fromBinary(reader);
            this.records.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.type);

        // The same ushort cast applies here, so the record count written always equals the number
        // of records encoded.
        ushort n_records = (ushort)this.records.Count;
        writer.write_short(n_records);
        for (int i = 0; i < n_records; i++)
        {
            treasure_record_des tmp = this.records[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}

/// <summary>
/// The turntable draw result is a sub-activity id followed by the drawn items as a counted list.
/// </summary>
public class pt_gm_act_turntable_draw_result_f083 : Pt
{

    //子活动Id
    public uint id;
    //抽奖结果
    public List<item_list> item_list = new List<item_list>();


    public pt_gm_act_turntable_draw_result_f083() { Id = 61571; }
    public override Pt createNew() { return new pt_gm_act_turntable_draw_result_f083(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        this.id = reader.Read_uint();

        // The count is read straight after id. An empty draw decodes to an empty list.
        ushort n_item_list = reader.Read_ushort();
        this.item_list = new List<item_list>();
        for (int i = 0; i < n_item_list; i++)
        {
            item_list tmp = new item_list();
            tmp.fromBinary(reader);
            this.item_list.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.id);

        // The encoding mirrors fromBinary: id, then the ushort count, then each item_list in list
        // order.
        ushort n_item_list = (ushort)this.item_list.Count;
        writer.write_short(n_item_list);
        for (int i = 0; i < n_item_list; i++)
        {
            item_list tmp = this.item_list[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}
