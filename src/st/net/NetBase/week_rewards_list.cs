/*
 * A record with no fields, so it adds no bytes in either direction.
 */
namespace st.net.NetBase
{
	public class week_rewards_list
	{
		public week_rewards_list()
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
