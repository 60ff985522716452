/*
 * A record with no fields, so it adds nothing to the stream either way.
 */
namespace st.net.NetBase
{
	public class team_info
	{
		public team_info()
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
