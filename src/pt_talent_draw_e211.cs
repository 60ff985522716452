/*
 * Talent-draw message made of two lists encoded back to back: first a ushort count with that many
 * uint draw ids, then a second ushort count with that many item_list entries. The second count is
 * only reached after every draw id has been read, so the two blocks must stay in this order in
 * both methods.
 */
using System.Collections.Generic;
using st.net.NetBase;

//请求未觉醒天赋抽奖
public class pt_talent_draw_e211 : Pt
{
   public List<uint> draw_id = new List<uint>();
   public List<item_list> items = new List<item_list>();
   public pt_talent_draw_e211()
   {
      this.Id = 57873;
   }
   
   public override Pt createNew()
   {
       return new pt_talent_draw_e211();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ushort draw_idCount =reader.Read_ushort();
      // Both lists are replaced, not appended to, so a repeated decode holds only the values from
      // the latest bytes.
      draw_id = new List<uint>();
      for (int i = 0; i < draw_idCount; i++)
      {
          uint temp_draw_id = reader.Read_uint();
          draw_id.Add(temp_draw_id);
      }
      // This count is read right after the last draw id; if the first loop read a different number
      // of values, this would read from the wrong position.
      ushort itemsCount =reader.Read_ushort();
      items = new List<item_list>();
      for (int i = 0; i < itemsCount; i++)
      {
          item_list temp_items = new item_list();
          temp_items.fromBinary(reader);
          items.Add(temp_items);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       ushort draw_idCount = (ushort)draw_id.Count;
       writer.write_short(draw_idCount);
       for (int i = 0; i < draw_idCount; i++)
       {
          uint temp_draw_id = draw_id[i];
          writer.write_int(temp_draw_id);
       }
       // Each list gets its own ushort count, so each is limited by the cast on its own: a list of
       // 65,536 entries would be written as count 0.
       ushort itemsCount = (ushort)items.Count;
       writer.write_short(itemsCount);
       for (int i = 0; i < itemsCount; i++)
       {
          item_list temp_items = items[i];
          temp_items.toBinary(writer);
       }
      return writer.data;
     }
}
