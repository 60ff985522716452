/*
 * Encodes and decodes three activity messages: a turntable activity with per-sub-activity data, a
 * weekly-task activity, and a list of newly announced activities. Each fromBinary reads scalars
 * and then count-prefixed lists from one ByteReader. Each matching toBinary writes the same fields
 * in the same order to a fresh ByteWriter. Nested element types read and write on that shared
 * reader or writer, so their encodings sit inline between the surrounding fields.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The turntable activity message holds three times and a description, then one act_turntable_des
/// entry per sub-activity.
/// </summary>
public class pt_gm_act_turntable_f082 : Pt
{

    //活动起始时间
    public uint startTime;
    //活动结束时间
    public uint endTime;
    //活动关闭时间
    public uint close_time;
    //活动描述
    public string desc;
    //每个子活动数据
    public List<act_turntable_des> datas = new List<act_turntable_des>();


    public pt_gm_act_turntable_f082() { Id = 61570; }
    public override Pt createNew() { return new pt_gm_act_turntable_f082(); }
    public override void fromBinary(byte[] binary)
    {
        // close_time sits between endTime and desc on the wire, so it is read third and written
        // third.
        reader = new ByteReader(binary);
        this.startTime = reader.Read_uint();
        this.endTime = reader.Read_uint();
        this.close_time = reader.Read_uint();
        this.desc = reader.Read_str();

        // A ushort count precedes the sub-activity entries. A count of 0 leaves datas empty but
        // not null.
        ushort n_datas = reader.Read_ushort();
        this.datas = new List<act_turntable_des>();
        for (int i = 0; i < n_datas; i++)
        {
            act_turntable_des tmp = new act_turntable_des();
            tmp.fromBinary(reader);
            this.datas.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.startTime);
        writer.write_int(this.endTime);
        writer.write_int(this.close_time);
        writer.write_str(this.desc);

        // More than 65535 entries wrap on the ushort cast, and only the wrapped number of entries
        // is encoded.
        ushort n_datas = (ushort)this.datas.Count;
        writer.write_short(n_datas);
        for (int i = 0; i < n_datas; i++)
        {
            act_turntable_des tmp = this.datas[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}

/// <summary>
/// The weekly-task message has the same layout as the turntable message but has no close_time: two
/// times, a description, then the task entries.
/// </summary>
public class pt_gm_act_week_task_f114 : Pt
{

    //活动起始时间
    public uint startTime;
    //活动结束时间
    public uint endTime;
    //活动描述
    public string desc;
    //每个任务的数据
    public List<gm_act_week_task_des> datas = new List<gm_act_week_task_des>();


    public pt_gm_act_week_task_f114() { Id = 61716; }
    public override Pt createNew() { return new pt_gm_act_week_task_f114(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        this.startTime = reader.Read_uint();
        this.endTime = reader.Read_uint();
        this.desc = reader.Read_str();

        // Each gm_act_week_task_des entry consumes its own bytes from the shared reader before the
        // next entry is read.
        ushort n_datas = reader.Read_ushort();
        this.datas = new List<gm_act_week_task_des>();
        for (int i = 0; i < n_datas; i++)
        {
            gm_act_week_task_des tmp = new gm_act_week_task_des();
            tmp.fromBinary(reader);
            this.datas.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.startTime);
        writer.write_int(this.endTime);
        writer.write_str(this.desc);

        ushort n_datas = (ushort)this.datas.Count;
        writer.write_short(n_datas);
        for (int i = 0; i < n_datas; i++)
        {
            gm_act_week_task_des tmp = this.datas[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}

/// <summary>
/// The new-activity message has no scalars: its body is just a counted list of activity_list
/// entries.
/// </summary>
public class pt_gm_activity_f078 : Pt
{

    //新活动列表
    public List<activity_list> activity_list = new List<activity_list>();


    public pt_gm_activity_f078() { Id = 61560; }
    public override Pt createNew() { return new pt_gm_activity_f078(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);

        // The first two bytes of the body are the count. For example, a count of 1 followed by one
        // encoded entry gives a single-element list.
        ushort n_activity_list = reader.Read_ushort();
        this.activity_list = new List<activity_list>();
        for (int i = 0; i < n_activity_list; i++)
        {
            activity_list tmp = new activity_list();
            tmp.fromBinary(reader);
            this.activity_list.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();

        // The encoding is only the count and the entries, so an empty list produces just the zero
        // count.
        ushort n_activity_list = (ushort)this.activity_list.Count;
        writer.write_short(n_activity_list);
        for (int i = 0; i < n_activity_list; i++)
        {
            activity_list tmp = this.activity_list[i];
            tmp.toBinary(writer);
        }


        // Returns the writer's bytes, which hold the count followed by each entry's encoding.
        return writer.data;
    }

}
