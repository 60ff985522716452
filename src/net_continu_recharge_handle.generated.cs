/*
 * Encodes and decodes three continuous-recharge messages: a start and end time pair, a counted
 * list of diamond_lev_list entries, and a message with an empty body. fromBinary and toBinary in
 * each class keep the same field order.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The closing message carries only two times, read and written in start-then-end order.
/// </summary>
public class pt_gm_continu_recharge_close_d25d : Pt
{
    // 活动开始时间
    public uint start_time;
    // 活动结束时间
    public uint end_time;


    public pt_gm_continu_recharge_close_d25d() { Id = 53853; }
    public override Pt createNew() { return new pt_gm_continu_recharge_close_d25d(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        this.start_time = reader.Read_uint();
        this.end_time = reader.Read_uint();
    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.start_time);
        writer.write_int(this.end_time);

        return writer.data;
    }

}

/// <summary>
/// The data message is a ushort count followed by that many diamond_lev_list entries.
/// </summary>
public class pt_gm_continu_recharge_d25c : Pt
{

    // 数据
    public List<diamond_lev_list> data = new List<diamond_lev_list>();


    public pt_gm_continu_recharge_d25c() { Id = 53852; }
    public override Pt createNew() { return new pt_gm_continu_recharge_d25c(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);

        // Decoding replaces data with a new list, so entries from any earlier decode are not kept.
        ushort n_data = reader.Read_ushort();
        this.data = new List<diamond_lev_list>();
        for (int i = 0; i < n_data; i++)
        {
            diamond_lev_list tmp = new diamond_lev_list();
            tmp.fromBinary(reader);
            this.data.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();

        ushort n_data = (ushort)this.data.Count;
        writer.write_short(n_data);
        for (int i = 0; i < n_data; i++)
        {
            diamond_lev_list tmp = this.data[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}

/// <summary>
/// This message has no fields. Its Id is the only thing that distinguishes it.
/// </summary>
public class pt_gm_continu_recharge_reward_d25e : Pt
{

    // 无参数


    public pt_gm_continu_recharge_reward_d25e() { Id = 53854; }
    public override Pt createNew() { return new pt_gm_continu_recharge_reward_d25e(); }
    public override void fromBinary(byte[] binary)
    {
        // A reader is created but nothing is read, so any bytes in the body are ignored.
        reader = new ByteReader(binary);

    }
    public override Byte[] toBinary()
    {
        // Nothing is written, so the result is whatever an unused ByteWriter holds.
        writer = new ByteWriter();

        return writer.data;
    }

}
