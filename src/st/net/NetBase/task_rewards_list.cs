/*
 * A record with no fields: decoding reads nothing and encoding writes nothing.
 */
namespace st.net.NetBase
{
	public class task_rewards_list
	{
		public task_rewards_list()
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
