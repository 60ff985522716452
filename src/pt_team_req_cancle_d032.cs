/*
 * Cancels a team join application and carries one ulong, req_uid. fromBinary reads it from the
 * given bytes, and toBinary writes it with write_long and returns that data.
 */
using st.net.NetBase;

//队伍-申请加入取消
public class pt_team_req_cancle_d032 : Pt
{
   public ulong req_uid;
   public pt_team_req_cancle_d032()
   {
      this.Id = 53298;
   }
   
   public override Pt createNew()
   {
       return new pt_team_req_cancle_d032();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      req_uid = reader.Read_ulong();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_long(req_uid);
      return writer.data;
     }
}
