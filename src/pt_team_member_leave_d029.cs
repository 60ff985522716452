/*
 * Reports a team member leaving with one ulong, leave_uid. fromBinary reads it from a new
 * ByteReader, and toBinary writes it with write_long and returns the writer's data.
 */
using st.net.NetBase;

//队伍-队员离开
public class pt_team_member_leave_d029 : Pt
{
   public ulong leave_uid;
   public pt_team_member_leave_d029()
   {
      this.Id = 53289;
   }
   
   public override Pt createNew()
   {
       return new pt_team_member_leave_d029();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      leave_uid = reader.Read_ulong();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_long(leave_uid);
      return writer.data;
     }
}
