/*
 * Has no fields; reading or writing it consumes or emits no bytes.
 */
namespace st.net.NetBase
{
	public class donation_record_list
	{
		public donation_record_list()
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
