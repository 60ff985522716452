/*
 * Carries the server's time zone as a single int: fromBinary reads it from the given bytes, and
 * toBinary writes it with a new ByteWriter and returns the data.
 */
using st.net.NetBase;

//服务器返回时区
public class pt_system_time_zone_f067 : Pt
{
   public int time_zone;
   public pt_system_time_zone_f067()
   {
      this.Id = 61543;
   }
   
   public override Pt createNew()
   {
       return new pt_system_time_zone_f067();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      time_zone = reader.Read_int();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(time_zone);
      return writer.data;
     }
}
