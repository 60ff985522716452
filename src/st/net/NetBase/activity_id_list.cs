/*
 * Has no fields; reading or writing it consumes or emits no bytes.
 */
namespace st.net.NetBase
{
	public class activity_id_list
	{
		public activity_id_list()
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
