namespace st.net.NetBase
{
	public class entourage_star_rewards
	{
		public entourage_star_rewards()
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
