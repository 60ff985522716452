/*
 * Cancels a team join request and carries one ulong, ask_uid. fromBinary reads it from a new
 * ByteReader, and toBinary writes it with write_long and returns the writer's data.
 */
using st.net.NetBase;

//队伍-请求加入取消
public class pt_team_ask_cancle_d031 : Pt
{
   public ulong ask_uid;
   public pt_team_ask_cancle_d031()
   {
      this.Id = 53297;
   }
   
   public override Pt createNew()
   {
       return new pt_team_ask_cancle_d031();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ask_uid = reader.Read_ulong();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_long(ask_uid);
      return writer.data;
     }
}
