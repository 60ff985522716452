/*
 * A record with no fields: neither method reads nor writes anything.
 */
namespace st.net.NetBase
{
	public class war_damage
	{
		public war_damage()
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
