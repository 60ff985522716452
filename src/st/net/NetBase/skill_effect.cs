/*
 * A record with no fields: both methods return without touching the reader or writer.
 */
namespace st.net.NetBase
{
	public class skill_effect
	{
		public skill_effect()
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
