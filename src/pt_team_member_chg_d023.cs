/*
 * Team status message: a ushort count followed by that many team_member_list entries, each of
 * which reads or writes itself through the shared reader or writer. fromBinary builds a new list
 * from the bytes, and toBinary writes the entries back in list order. The field shares its name
 * with its element type.
 */
using System.Collections.Generic;
using st.net.NetBase;

//队伍-队伍状态
public class pt_team_member_chg_d023 : Pt
{
   public List<team_member_list> team_member_list = new List<team_member_list>();
   public pt_team_member_chg_d023()
   {
      this.Id = 53283;
   }
   
   public override Pt createNew()
   {
       return new pt_team_member_chg_d023();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ushort team_member_listCount =reader.Read_ushort();
      // The previous members are discarded and the list is rebuilt; a count of 0 means an empty
      // team list.
      team_member_list = new List<team_member_list>();
      for (int i = 0; i < team_member_listCount; i++)
      {
          // In this declaration and after new, team_member_list names the element class; in the
          // Add call it names this field.
          team_member_list temp_team_member_list = new team_member_list();
          temp_team_member_list.fromBinary(reader);
          team_member_list.Add(temp_team_member_list);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       // The cast keeps only the low 16 bits of Count, and the loop writes exactly that many
       // entries.
       ushort team_member_listCount = (ushort)team_member_list.Count;
       writer.write_short(team_member_listCount);
       for (int i = 0; i < team_member_listCount; i++)
       {
          team_member_list temp_team_member_list = team_member_list[i];
          temp_team_member_list.toBinary(writer);
       }
      return writer.data;
     }
}
