/*
 * Lists the chapter rewards that can be claimed, as plain uint values. In byte form this is a
 * ushort count followed by one uint per entry, with no nested objects, so the reading loop in
 * fromBinary and the writing loop in toBinary mirror each other one to one.
 */
using System.Collections.Generic;
using st.net.NetBase;

//剧情副本可领取章节奖励列表
public class pt_stroy_reward_info_f004 : Pt
{
   public List<uint> reward = new List<uint>();
   public pt_stroy_reward_info_f004()
   {
      this.Id = 61444;
   }
   
   public override Pt createNew()
   {
       return new pt_stroy_reward_info_f004();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ushort rewardCount =reader.Read_ushort();
      // A fresh list means a second decode does not append to the first; a count of 0 yields an
      // empty list.
      reward = new List<uint>();
      for (int i = 0; i < rewardCount; i++)
      {
          uint temp_reward = reader.Read_uint();
          reward.Add(temp_reward);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       // The ushort cast drops everything above 65,535, so the count written and the number of
       // entries written both come from the truncated value.
       ushort rewardCount = (ushort)reward.Count;
       writer.write_short(rewardCount);
       for (int i = 0; i < rewardCount; i++)
       {
          uint temp_reward = reward[i];
          writer.write_int(temp_reward);
       }
      return writer.data;
     }
}
