/*
 * Carries the task list: a ushort count followed by that many task_list_info entries. fromBinary
 * creates each entry and has it read itself from the shared reader, and toBinary has each entry
 * write itself in list order. The loops are driven only by the count, so the byte form has no
 * terminator.
 */
using System.Collections.Generic;
using st.net.NetBase;

//返回任务列表
public class pt_task_list_d013 : Pt
{
   public List<task_list_info> tasks = new List<task_list_info>();
   public pt_task_list_d013()
   {
      this.Id = 53267;
   }
   
   public override Pt createNew()
   {
       return new pt_task_list_d013();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ushort tasksCount =reader.Read_ushort();
      // A new list replaces any earlier contents; with a count of 0 the result is empty.
      tasks = new List<task_list_info>();
      for (int i = 0; i < tasksCount; i++)
      {
          task_list_info temp_tasks = new task_list_info();
          temp_tasks.fromBinary(reader);
          tasks.Add(temp_tasks);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       // With 65,536 tasks the cast gives 0, so neither a correct count nor any entries would be
       // written.
       ushort tasksCount = (ushort)tasks.Count;
       writer.write_short(tasksCount);
       for (int i = 0; i < tasksCount; i++)
       {
          task_list_info temp_tasks = tasks[i];
          temp_tasks.toBinary(writer);
       }
      return writer.data;
     }
}
