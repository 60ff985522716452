/*
 * Has no fields; reading or writing it consumes or emits no bytes.
 */
namespace st.net.NetBase
{
	public class boss_info
	{
		public boss_info()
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
