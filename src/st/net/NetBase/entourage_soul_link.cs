/*
 * Has no fields, so reading or writing it leaves the stream position unchanged.
 */
namespace st.net.NetBase
{
	public class entourage_soul_link
	{
		public entourage_soul_link()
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
