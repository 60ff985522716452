/*
 * No fields exist here, so both binary methods do nothing.
 */
namespace st.net.NetBase
{
	public class other_pet_list
	{
		public other_pet_list()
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
