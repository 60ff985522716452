/*
 * Has no fields, so its serialised form is empty.
 */
namespace st.net.NetBase
{
	public class scene_arrow
	{
		public scene_arrow()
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
