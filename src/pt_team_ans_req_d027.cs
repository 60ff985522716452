/*
 * Reply to a team join application, with the same layout as the join-request reply: a ulong
 * ans_uid, then a uint ans. fromBinary reads in that order and toBinary writes in that order, so
 * changing either method alone would misread the other field.
 */
using st.net.NetBase;

//队伍-答复加入申请
public class pt_team_ans_req_d027 : Pt
{
   public ulong ans_uid;
   public uint ans;
   public pt_team_ans_req_d027()
   {
      this.Id = 53287;
   }
   
   public override Pt createNew()
   {
       return new pt_team_ans_req_d027();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ans_uid = reader.Read_ulong();
      ans = reader.Read_uint();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_long(ans_uid);
       writer.write_int(ans);
      return writer.data;
     }
}
