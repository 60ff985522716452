/*
 * Has no fields; reading or writing it consumes or emits no bytes.
 */
namespace st.net.NetBase
{
	public class exchange_des
	{
		public exchange_des()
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
