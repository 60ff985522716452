/*
 * Encodes and decodes two growth messages: a fund status with four uint fields, and a counted list
 * of growth_bible_info entries. Each toBinary writes the fields in the same order that the
 * matching fromBinary reads them.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The fund status holds four uint fields, sent in the order have, step, fetched_id, can_fetch_id.
/// </summary>
public class pt_grow_fund_info_f122 : Pt
{

    //是否已经购买，1 已购买
    public uint have;
    //当前进度
    public uint step;
    //已领取
    public uint fetched_id;
    //可领取
    public uint can_fetch_id;


    public pt_grow_fund_info_f122() { Id = 61730; }
    public override Pt createNew() { return new pt_grow_fund_info_f122(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // have is stored as read. Only 1 is described as meaning purchased, and no other value is
        // rejected.
        this.have = reader.Read_uint();
        this.step = reader.Read_uint();
        this.fetched_id = reader.Read_uint();
        this.can_fetch_id = reader.Read_uint();
    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        // The write order mirrors fromBinary, so reordering either method shifts every later
        // field.
        writer.write_int(this.have);
        writer.write_int(this.step);
        writer.write_int(this.fetched_id);
        writer.write_int(this.can_fetch_id);

        return writer.data;
    }

}

/// <summary>
/// The growth bible message is a single counted list, and its field shares the element type's name.
/// </summary>
public class pt_growth_bible_info_d178 : Pt
{

    // 成长宝典信息
    public List<growth_bible_info> growth_bible_info = new List<growth_bible_info>();


    public pt_growth_bible_info_d178() { Id = 53624; }
    public override Pt createNew() { return new pt_growth_bible_info_d178(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);

        // A ushort count precedes the entries. A count of 0 gives an empty list, and each entry
        // advances the shared reader.
        ushort n_growth_bible_info = reader.Read_ushort();
        this.growth_bible_info = new List<growth_bible_info>();
        for (int i = 0; i < n_growth_bible_info; i++)
        {
            growth_bible_info tmp = new growth_bible_info();
            tmp.fromBinary(reader);
            this.growth_bible_info.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();

        ushort n_growth_bible_info = (ushort)this.growth_bible_info.Count;
        writer.write_short(n_growth_bible_info);
        for (int i = 0; i < n_growth_bible_info; i++)
        {
            growth_bible_info tmp = this.growth_bible_info[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}
