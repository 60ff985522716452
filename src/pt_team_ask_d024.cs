/*
 * Team join request carrying the asker's ulong uid and then a name string. fromBinary reads them
 * with Read_ulong and Read_str, and toBinary writes them with write_long and write_str. The string
 * comes last, so its encoding cannot shift the uid before it.
 */
using st.net.NetBase;

//队伍-加入请求
public class pt_team_ask_d024 : Pt
{
   public ulong ask_uid;
   public string ask_usr_name;
   public pt_team_ask_d024()
   {
      this.Id = 53284;
   }
   
   public override Pt createNew()
   {
       return new pt_team_ask_d024();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ask_uid = reader.Read_ulong();
      ask_usr_name = reader.Read_str();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_long(ask_uid);
       writer.write_str(ask_usr_name);
      return writer.data;
     }
}
