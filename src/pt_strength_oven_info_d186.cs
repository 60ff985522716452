/*
 * Carries the strength-oven list: a ushort count followed by that many strength_oven_list entries,
 * each of which encodes and decodes itself through the shared reader or writer. fromBinary builds
 * a new list from the bytes, and toBinary writes the count and the entries back out in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

//强化系统信息
public class pt_strength_oven_info_d186 : Pt
{
   public List<strength_oven_list> strength_oven_list = new List<strength_oven_list>();
   public pt_strength_oven_info_d186()
   {
      this.Id = 53638;
   }
   
   public override Pt createNew()
   {
       return new pt_strength_oven_info_d186();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ushort strength_oven_listCount =reader.Read_ushort();
      strength_oven_list = new List<strength_oven_list>();
      for (int i = 0; i < strength_oven_listCount; i++)
      {
          // Where strength_oven_list stands as a type, as in this declaration and after new, it
          // names the element class; where it is used as a value, as with Add, Count or indexing,
          // it names this field.
          strength_oven_list temp_strength_oven_list = new strength_oven_list();
          temp_strength_oven_list.fromBinary(reader);
          strength_oven_list.Add(temp_strength_oven_list);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       // Only the low 16 bits of Count survive the cast: 65,537 entries would be written as count
       // 1, and only the first entry would follow.
       ushort strength_oven_listCount = (ushort)strength_oven_list.Count;
       writer.write_short(strength_oven_listCount);
       for (int i = 0; i < strength_oven_listCount; i++)
       {
          strength_oven_list temp_strength_oven_list = strength_oven_list[i];
          temp_strength_oven_list.toBinary(writer);
       }
      return writer.data;
     }
}
