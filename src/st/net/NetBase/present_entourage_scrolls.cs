/*
 * Declares no fields, so read and write are both empty operations.
 */
namespace st.net.NetBase
{
	public class present_entourage_scrolls
	{
		public present_entourage_scrolls()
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
