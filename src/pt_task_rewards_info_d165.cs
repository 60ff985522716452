/*
 * Task reward reply: task_id and task_step as uints, then a ushort count and that many
 * task_rewards_list entries. fromBinary reads these parts in that order, and toBinary writes the
 * same order. The list field shares its name with its element type, and C# resolves it by context.
 */
using System.Collections.Generic;
using st.net.NetBase;

//返回任务奖励
public class pt_task_rewards_info_d165 : Pt
{
   public uint task_id;
   public uint task_step;
   public List<task_rewards_list> task_rewards_list = new List<task_rewards_list>();
   public pt_task_rewards_info_d165()
   {
      this.Id = 53605;
   }
   
   public override Pt createNew()
   {
       return new pt_task_rewards_info_d165();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      task_id = reader.Read_uint();
      task_step = reader.Read_uint();
      ushort task_rewards_listCount =reader.Read_ushort();
      // Assigning a new list here drops entries from any previous decode; a count of 0 leaves the
      // list empty.
      task_rewards_list = new List<task_rewards_list>();
      for (int i = 0; i < task_rewards_listCount; i++)
      {
          // In this declaration and after new, task_rewards_list means the element class; in the
          // Add call it means this field.
          task_rewards_list temp_task_rewards_list = new task_rewards_list();
          temp_task_rewards_list.fromBinary(reader);
          task_rewards_list.Add(temp_task_rewards_list);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(task_id);
       writer.write_int(task_step);
       // The cast keeps only the low 16 bits, so for example 65,540 rewards would be written as
       // count 4, followed by just the first four entries.
       ushort task_rewards_listCount = (ushort)task_rewards_list.Count;
       writer.write_short(task_rewards_listCount);
       for (int i = 0; i < task_rewards_listCount; i++)
       {
          task_rewards_list temp_task_rewards_list = task_rewards_list[i];
          temp_task_rewards_list.toBinary(writer);
       }
      return writer.data;
     }
}
