/*
 * Announces a team leader change with one ulong, new_leader_uid. fromBinary reads it from a fresh
 * ByteReader, and toBinary writes it with write_long and returns the data.
 */
using st.net.NetBase;

//队伍-队长变更
public class pt_team_leader_chg_d028 : Pt
{
   public ulong new_leader_uid;
   public pt_team_leader_chg_d028()
   {
      this.Id = 53288;
   }
   
   public override Pt createNew()
   {
       return new pt_team_leader_chg_d028();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      new_leader_uid = reader.Read_ulong();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_long(new_leader_uid);
      return writer.data;
     }
}
