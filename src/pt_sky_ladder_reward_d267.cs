/*
 * Carries the list of reward_info entries for the sky-ladder reward reply. In byte form it is a
 * ushort count followed by the entries. Each entry reads itself from, or writes itself to, the
 * reader or writer passed in, so how long each entry is in bytes is decided by reward_info.
 */
using System.Collections.Generic;
using st.net.NetBase;

//领取天梯奖励
public class pt_sky_ladder_reward_d267 : Pt
{
   public List<reward_info> rewards = new List<reward_info>();
   public pt_sky_ladder_reward_d267()
   {
      this.Id = 53863;
   }
   
   public override Pt createNew()
   {
       return new pt_sky_ladder_reward_d267();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
      ushort rewardsCount =reader.Read_ushort();
      // A new list replaces the old one, so entries from an earlier decode are not kept; a count
      // of 0 gives an empty list.
      rewards = new List<reward_info>();
      for (int i = 0; i < rewardsCount; i++)
      {
          reward_info temp_reward = new reward_info();
          temp_reward.fromBinary(reader);
          rewards.Add(temp_reward);
      }
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       ushort rewardsCount = (ushort)rewards.Count;
       writer.write_short(rewardsCount);
       for (int i = 0; i < rewardsCount; i++)
       {
          reward_info temp_reward = rewards[i];
          temp_reward.toBinary(writer);
       }
      return writer.data;
     }
}
