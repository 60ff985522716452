/*
 * Encodes and decodes four guild messages, each carrying one scalar field: a blessing stage, a
 * broadcast player id, an impeached person's name and an impeachment poll outcome. None of these
 * messages carries a list. In each class, toBinary writes the single field that fromBinary reads.
 */
using System;
using st.net.NetBase;

/// <summary>
/// The blessing message holds one uint: the number of activated blessing stages.
/// </summary>
public class pt_guild_blessing_info_f03d : Pt
{

    //已激活祝福阶数
    public uint blessing_step;


    public pt_guild_blessing_info_f03d() { Id = 61501; }
    public override Pt createNew() { return new pt_guild_blessing_info_f03d(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        this.blessing_step = reader.Read_uint();
    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.blessing_step);

        return writer.data;
    }

}

/// <summary>
/// The broadcast message holds one uint player id, sent as is.
/// </summary>
public class pt_guild_call_upon_broadcast_d194 : Pt
{

    // 玩家ID
    public uint call_upon_id;


    public pt_guild_call_upon_broadcast_d194() { Id = 53652; }
    public override Pt createNew() { return new pt_guild_call_upon_broadcast_d194(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        this.call_upon_id = reader.Read_uint();
    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.call_upon_id);

        return writer.data;
    }

}

/// <summary>
/// This is the only message in the group whose single field is a string, read with Read_str and
/// written with write_str.
/// </summary>
public class pt_guild_impeach_f062 : Pt
{

    //被弹劾人
    public string impeach_person;


    public pt_guild_impeach_f062() { Id = 61538; }
    public override Pt createNew() { return new pt_guild_impeach_f062(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // After the ByteReader is created, the whole body is taken as one string.
        this.impeach_person = reader.Read_str();
    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_str(this.impeach_person);

        return writer.data;
    }

}

/// <summary>
/// The impeachment outcome is one uint. Per the field comment, 0 means failure and 1 means success.
/// </summary>
public class pt_guild_impeach_president_d180 : Pt
{

    // 0为失败1成功
    public uint guild_impeach_president_poll;


    public pt_guild_impeach_president_d180() { Id = 53632; }
    public override Pt createNew() { return new pt_guild_impeach_president_d180(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Any value other than 0 or 1 is stored without checking.
        this.guild_impeach_president_poll = reader.Read_uint();
    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.guild_impeach_president_poll);

        return writer.data;
    }

}
