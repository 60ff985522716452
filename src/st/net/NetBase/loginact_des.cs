/*
 * Declares no fields, so its binary form is empty in both directions.
 */
namespace st.net.NetBase
{
	public class loginact_des
	{
		public loginact_des()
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
