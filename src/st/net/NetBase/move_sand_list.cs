/*
 * With no fields declared, both methods return without touching the stream.
 */
namespace st.net.NetBase
{
	public class move_sand_list
	{
		public move_sand_list()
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
