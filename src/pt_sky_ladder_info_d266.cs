/*
 * Holds eight int fields of sky-ladder state and moves them to and from bytes. fromBinary reads
 * them in declaration order from a fresh ByteReader, and toBinary writes them in that same order
 * with a fresh ByteWriter. Nothing in the byte form marks which value is which, so position alone
 * decides which field each value fills.
 */
using st.net.NetBase;

//返回天梯相关协议字段
public class pt_sky_ladder_info_d266 : Pt
{
 	public int rank;//当前的排名
	public int total;//天梯剩余次数
	public int win;//天梯已胜利次数
	public int lose;//天梯已经输的次数
	public int score;//天梯积分
	public int max_score;//天梯最大积分
	public int reward_time;//天梯上次领取奖励的时间
	public int first_reward;//天梯第一天，领取的奖励
   public pt_sky_ladder_info_d266 ()
   {
      this.Id = 53862;
   }
   
   public override Pt createNew()
   {
       return new pt_sky_ladder_info_d266 ();
   }
   /// <summary>
   /// 服务器序列化
   /// </summary>
   /// <param name="binary">参数</param>
   public override void fromBinary(byte[] binary)
   {
      reader = new ByteReader(binary);
       // Reordering these reads without reordering the writes in toBinary would shift every later
       // value into the wrong field.
       rank = reader.Read_int();
       total = reader.Read_int();
       win = reader.Read_int();
       lose = reader.Read_int();
       score = reader.Read_int();
       max_score = reader.Read_int();
       reward_time = reader.Read_int();
       first_reward = reader.Read_int();
      
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
       writer = new ByteWriter();
       writer.write_int(rank);
       writer.write_int(total);
       writer.write_int(win);
       writer.write_int(lose);
       writer.write_int(score);
       writer.write_int(max_score);
       writer.write_int(reward_time);
       writer.write_int(first_reward);
      return writer.data;
     }
}
