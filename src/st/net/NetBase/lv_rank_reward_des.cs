/*
 * No fields are declared, so both read and write leave the stream untouched.
 */
namespace st.net.NetBase
{
	public class lv_rank_reward_des
	{
		public lv_rank_reward_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
		}

		public void toBinary(ByteWriter writer)
		{
		}
	}
}
