/*
 * Carries no fields, so neither method reads nor writes anything.
 */
namespace st.net.NetBase
{
	public class pickup_des
	{
		public pickup_des()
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
