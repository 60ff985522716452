/*
 * Reply to a team join request: a ulong ans_uid followed by a uint ans. fromBinary reads them with
 * Read_ulong and Read_uint, and toBinary writes them with write_long and write_int in the same
 * order. The read and write calls must stay paired by type.
 */
using st.net.NetBase;

//队伍-答复加入请求
public class pt_team_ans_ask_d025 : Pt
{
   public ulong ans_uid;
   public uint ans;
   public pt_team_ans_ask_d025()
   {
      this.Id = 53285;
   }
   
   public override Pt createNew()
   {
       return new pt_team_ans_ask_d025();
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
