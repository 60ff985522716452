/*
 * Character talent data: one uint, awaken, followed by a ushort count and that many
 * talent_skill_des entries. fromBinary reads these parts in this order from a new ByteReader, and
 * toBinary writes them in the same order. Each skill entry encodes and decodes itself through the
 * shared writer or reader.
 */
using System.Collections.Generic;
using st.net.NetBase;

//角色天赋
public class pt_talent_info_e210 : Pt
{
   public uint awaken;
   public List<talent_skill_des> skills = new List<talent_skill_des>();
   public pt_talent_info_e210()
   {
      this.Id = 57872;
   }
   
   public override Pt createNew()
   {
       return new pt_talent_info_e210();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      awaken = reader.Read_uint();
      ushort skillsCount =reader.Read_ushort();
      // The list is rebuilt on each decode, so skills from an earlier call are dropped; a count of
      // 0 gives no skills.
      skills = new List<talent_skill_des>();
      for (int i = 0; i < skillsCount; i++)
      {
          talent_skill_des temp_skills = new talent_skill_des();
          temp_skills.fromBinary(reader);
          skills.Add(temp_skills);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(awaken);
       // The count is cast to ushort before it is written, so only the low 16 bits are kept, and
       // the loop then writes exactly that many entries.
       ushort skillsCount = (ushort)skills.Count;
       writer.write_short(skillsCount);
       for (int i = 0; i < skillsCount; i++)
       {
          talent_skill_des temp_skills = skills[i];
          temp_skills.toBinary(writer);
       }
      return writer.data;
     }
}
