/*
 * Dungeon task-step message with four uints: step, num, status and sort. fromBinary reads them
 * from a new ByteReader, and toBinary writes them with a new ByteWriter. Both use that exact
 * order, and nothing but position ties each value to its field.
 */
using st.net.NetBase;

//返回副本任务信息
public class pt_task_step_info_f00a : Pt
{
   public uint step;
   public uint num;
   public uint status;
   public uint sort;
   public pt_task_step_info_f00a()
   {
      this.Id = 61450;
   }
   
   public override Pt createNew()
   {
       return new pt_task_step_info_f00a();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      step = reader.Read_uint();
      num = reader.Read_uint();
      status = reader.Read_uint();
      sort = reader.Read_uint();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(step);
       writer.write_int(num);
       writer.write_int(status);
       writer.write_int(sort);
      return writer.data;
     }
}
