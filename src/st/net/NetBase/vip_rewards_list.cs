/*
 * Wraps one VIP level as a single unsigned value, read and written on its own.
 */
namespace st.net.NetBase
{
	public class vip_rewards_list
	{
		public uint vip_lev;                     //已领取等级奖励的VIP等级

		public vip_rewards_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			vip_lev = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.vip_lev);
		}
	}
}
