/*
 * Start-match message with two uints, sort then id, read by fromBinary and written by toBinary in
 * that order. Swapping the order on one side only would swap the two values. The lowercase id
 * field is separate from the Id set in the constructor.
 */
using st.net.NetBase;

public class pt_start_match_d217 : Pt
{
    public uint sort;
    public uint id;
   public pt_start_match_d217()
   {
      this.Id = 53783;
   }
   
   public override Pt createNew()
   {
       return new pt_start_match_d217();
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
