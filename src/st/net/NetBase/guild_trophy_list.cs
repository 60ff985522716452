/*
 * Holds no fields, so reading and writing it moves no bytes.
 */
namespace st.net.NetBase
{
	public class guild_trophy_list
	{
		public guild_trophy_list()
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
