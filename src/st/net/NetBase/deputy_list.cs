/*
 * Has no fields, so reading or writing it moves the stream by zero bytes.
 */
namespace st.net.NetBase
{
	public class deputy_list
	{
		public deputy_list()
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
