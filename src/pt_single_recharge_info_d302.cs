/*
 * Carries a single-recharge record: two uint times and a list of single_des entries. fromBinary
 * reads the start time, the end time, a ushort count, and then that many entries, and each entry
 * decodes itself from the same reader. toBinary writes the same sequence in the same order, so any
 * change to one method must be matched in the other.
 */
using System.Collections.Generic;
using st.net.NetBase;
//单笔充值
public class pt_single_recharge_info_d302 : Pt
{
   public uint  startTime;//单笔充值独立开启时间
   public uint  endTime;//单笔充值独立结束时间
   public List<single_des> singles = new List<single_des>();
   public pt_single_recharge_info_d302()
   {
      this.Id = 54018;
   }
   
   public override Pt createNew()
   {
       return new pt_single_recharge_info_d302();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      startTime = reader.Read_uint();
      endTime = reader.Read_uint();
      ushort singlesCount =reader.Read_ushort();
      // A fresh list replaces any entries left from an earlier decode; a count of 0 leaves it
      // empty.
      singles = new List<single_des>();
      for (int i = 0; i < singlesCount; i++)
      {
          single_des temp_single = new single_des();
          temp_single.fromBinary(reader);
          singles.Add(temp_single);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(startTime);
       writer.write_int(endTime);
       // The cast keeps only the low 16 bits, so a list of 65,536 entries would be written with
       // count 0 and the loop below would write none of them.
       ushort singlesCount = (ushort)singles.Count;
       writer.write_short(singlesCount);
       for (int i = 0; i < singlesCount; i++)
       {
          single_des temp_single = singles[i];
          temp_single.toBinary(writer);
       }
      return writer.data;
     }
}
