/*
 * A record with no fields, so reading and writing it leave the stream untouched.
 */
namespace st.net.NetBase
{
	public class single_des
	{
		public single_des()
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
