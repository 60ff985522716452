namespace st.net.NetBase
{
	public class vip_rewards_list
	{
		public vip_rewards_list()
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
