/*
 * Story-show message holding chapter and step as two uints. fromBinary reads them from a new
 * ByteReader, and toBinary writes them with a new ByteWriter. Both methods use the order chapter
 * then step, and that order is what pairs each value with its field.
 */
using st.net.NetBase;

//剧情副本前端剧情展示
public class pt_story_show_f003 : Pt
{
   public uint chapter;
   public uint step;
   public pt_story_show_f003()
   {
      this.Id = 61443;
   }
   
   public override Pt createNew()
   {
       return new pt_story_show_f003();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      chapter = reader.Read_uint();
      step = reader.Read_uint();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(chapter);
       writer.write_int(step);
      return writer.data;
     }
}
