/*
 * Declares no fields, so both methods read and write zero bytes.
 */
namespace st.net.NetBase
{
	public class scene_objs
	{
		public scene_objs()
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
