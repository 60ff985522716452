/*
 * No fields are present, so reading and writing move nothing.
 */
namespace st.net.NetBase
{
	public class royal_box_list
	{
		public royal_box_list()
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
