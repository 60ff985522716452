/*
 * No fields are declared, so the stream passes through unchanged.
 */
namespace st.net.NetBase
{
	public class pet_property_list
	{
		public pet_property_list()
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
