/*
 * Has no fields; reading or writing it consumes or emits no bytes.
 */
namespace st.net.NetBase
{
	public class combat_entourage_list
	{
		public combat_entourage_list()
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
