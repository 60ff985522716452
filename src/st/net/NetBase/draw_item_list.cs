/*
 * Has no fields, so it adds nothing to the stream and reads nothing from it.
 */
namespace st.net.NetBase
{
	public class draw_item_list
	{
		public draw_item_list()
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
