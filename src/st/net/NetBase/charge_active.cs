/*
 * Has no fields, so it adds nothing to the stream and reads nothing from it.
 */
namespace st.net.NetBase
{
	public class charge_active
	{
		public charge_active()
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
