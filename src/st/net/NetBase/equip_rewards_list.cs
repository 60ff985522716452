namespace st.net.NetBase
{
	public class equip_rewards_list
	{
		public equip_rewards_list()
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
