/*
 * A record with no fields: fromBinary reads nothing and toBinary writes nothing.
 */
namespace st.net.NetBase
{
	public class scene_trap
	{
		public scene_trap()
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
