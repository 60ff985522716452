/*
 * Carries a list of task_list_info records: a ushort count, then each record read or written on
 * the shared reader or writer in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 玩家任务信息(响应)
/// </summary>
public class pt_update_task_d014 : Pt
{
    public List<task_list_info> tasks = new List<task_list_info>();

    public pt_update_task_d014()
    {
        Id = 0xD014;
    }

    public override Pt createNew()
    {
        return new pt_update_task_d014();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // With a count of 3 the loop builds three records, each one starting where the previous
        // one stopped.
        ushort __tasks_size = reader.Read_ushort();
        // The list is replaced, not appended to, on every decode.
        tasks = new List<task_list_info>();
        for (int i=0; i<__tasks_size; i++){
            task_list_info __item = new task_list_info();
            __item.fromBinary(reader);
            tasks.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort __tasks_size = (ushort)tasks.Count;
        writer.write_short(__tasks_size);
        for (int i=0; i<__tasks_size; i++){
            task_list_info __item = tasks[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
