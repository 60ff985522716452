/*
 * Holds no fields, so its read and write steps move no bytes.
 */
namespace st.net.NetBase
{
	public class paragon_level
	{
		public paragon_level()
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
