/*
 * Holds no fields, so it contributes no bytes when read or written.
 */
namespace st.net.NetBase
{
	public class repeat_des
	{
		public repeat_des()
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
