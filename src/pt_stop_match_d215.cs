/*
 * Stop-match message with the same layout as the start-match one: sort, then id, as two uints.
 * fromBinary and toBinary must keep that order. The lowercase id is a payload field, distinct from
 * the Id the constructor assigns.
 */
using st.net.NetBase;

public class pt_stop_match_d215 : Pt
{
    public uint sort;
    public uint id;
   public pt_stop_match_d215()
   {
      this.Id = 53781;
   }
   
   public override Pt createNew()
   {
       return new pt_stop_match_d215();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      sort = reader.Read_uint();
      id = reader.Read_uint();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(sort);
       writer.write_int(id);
      return writer.data;
     }
}
