/*
 * Declares no fields, so both methods leave the stream as it is.
 */
namespace st.net.NetBase
{
	public class retrueve_info
	{
		public retrueve_info()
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
